using System.Collections.Generic;
using System.IO;
using UnityEngine;

/// <summary>
/// The random box slots won on the result screens, kept in a save file of their own.
/// </summary>
public class RandomBoxSlotManager : MonoBehaviour
{
    public static RandomBoxSlotManager Inst;

    public List<SlotBoxKind> _slots = new List<SlotBoxKind>();

    string save_path
    {
        get { return Path.Combine(Application.persistentDataPath, "random_box_slot.json"); }
    }

    void Awake()
    {
        Inst = this;

        if (File.Exists(save_path))
            JsonUtility.FromJsonOverwrite(File.ReadAllText(save_path), this);
    }

    public void InsertSlotInfo(SlotBoxKind box_kind)
    {
        _slots.Add(box_kind);
        File.WriteAllText(save_path, JsonUtility.ToJson(this));
    }

    public void ClearSaveFile()
    {
        _slots.Clear();
        File.Delete(save_path);
    }
}
