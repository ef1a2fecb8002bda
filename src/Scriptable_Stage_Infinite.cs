using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Scriptable_Infinite_Element
{
    public string key;
    public int stage_score;
}

/// <summary>
/// The infinite-mode stages, stage_0 upwards, with the score each one adds.
/// </summary>
public class Scriptable_Stage_Infinite : ScriptableObject
{
    public List<Scriptable_Infinite_Element> list = new List<Scriptable_Infinite_Element>();

    public Scriptable_Infinite_Element GetElement(string key)
    {
        return list.Find(e => e.key == key);
    }
}
