using UnityEngine;

/// <summary>
/// The player's hearts, which pay for starting a stage.
/// </summary>
public class HeartChargeManager : MonoBehaviour
{
    public static HeartChargeManager Inst;

    void Awake()
    {
        Inst = this;
    }

    public void AddHeart(int count)
    {
        SavedData.Inst._user_stat.heart += count;
    }

    /// <summary>
    /// Takes that many hearts and saves. With too few, shows the lack toast, changes nothing and
    /// answers false.
    /// </summary>
    public bool ConsumHeart(int count)
    {
        if (SavedData.Inst._user_stat.heart < count)
        {
            ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_msg_heat_lack), true);
            return false;
        }

        SavedData.Inst._user_stat.heart -= count;
        SavedData.Inst.SaveAll();
        return true;
    }
}
