using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class Spirit_Graph_Point
{
    public int stage;
    public float spirit;
}

/// <summary>
/// The bonus spirit for reaching an infinite-mode stage, read from the etc_graph data file.
/// </summary>
public class EtcGraphData : MonoBehaviour
{
    public static EtcGraphData Inst;

    /// <summary>
    /// In stage order. Each point's spirit holds from its stage up to the next point's stage.
    /// </summary>
    public List<Spirit_Graph_Point> spirit_graph = new List<Spirit_Graph_Point>();

    void Awake()
    {
        Inst = this;
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("etc_graph").text, this);
    }

    public float GetSpirit(int stage)
    {
        float spirit = 0f;
        foreach (Spirit_Graph_Point point in spirit_graph)
        {
            if (point.stage <= stage)
                spirit = point.spirit;
        }
        return spirit;
    }
}
