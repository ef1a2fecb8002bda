using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Scriptable_Star_randombox_Element
{
    public int star;
    public float min;
    public float max;
}

/// <summary>
/// The score range [min, max) that gives each star count on the result screens.
/// </summary>
public class Scriptable_Star_randombox : ScriptableObject
{
    public List<Scriptable_Star_randombox_Element> list = new List<Scriptable_Star_randombox_Element>();

    public Scriptable_Star_randombox_Element GetElement(int star)
    {
        return list.Find(e => e.star == star);
    }
}
