using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

[Serializable]
public class StageStar
{
    public int map;
    public int stage;
    public int star;
}

/// <summary>
/// The stars of each stage played, kept in a save file of their own.
/// </summary>
public class StageStarSaveManager : MonoBehaviour
{
    public static StageStarSaveManager Inst;

    public List<StageStar> _stage_stars = new List<StageStar>();

    string save_path
    {
        get { return Path.Combine(Application.persistentDataPath, "stage_star.json"); }
    }

    void Awake()
    {
        Inst = this;

        if (File.Exists(save_path))
            JsonUtility.FromJsonOverwrite(File.ReadAllText(save_path), this);
    }

    /// <summary>
    /// The stage's latest result replaces the one kept before.
    /// </summary>
    public void SetStageSaveStar(int map, int stage, int star)
    {
        StageStar stage_star = _stage_stars.Find(s => s.map == map && s.stage == stage);
        if (stage_star == null)
        {
            stage_star = new StageStar { map = map, stage = stage };
            _stage_stars.Add(stage_star);
        }
        stage_star.star = star;

        File.WriteAllText(save_path, JsonUtility.ToJson(this));
    }

    public void ClearSaveFile()
    {
        _stage_stars.Clear();
        File.Delete(save_path);
    }
}
