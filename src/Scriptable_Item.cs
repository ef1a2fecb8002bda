using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Scriptable_Item_Element
{
    public string key;
    public string name_key;
}

/// <summary>
/// The item table: each item's key and the text key of its name.
/// </summary>
public class Scriptable_Item : ScriptableObject
{
    public List<Scriptable_Item_Element> list = new List<Scriptable_Item_Element>();

    public Scriptable_Item_Element GetElement(string key)
    {
        return list.Find(e => e.key == key);
    }
}
