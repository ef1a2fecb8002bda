using UnityEngine;

/// <summary>
/// The lobby's "new" marks on the bag and on the random boxes.
/// </summary>
public class NewCheckManager : MonoBehaviour
{
    public static NewCheckManager Inst;

    public bool IsNewBag;
    public bool IsNewRandomBox;

    void Awake()
    {
        Inst = this;
    }
}
