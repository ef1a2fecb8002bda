using UnityEngine;

/// <summary>
/// Counts the four daily missions of the game stat block.
/// </summary>
public class DailyMission : MonoBehaviour
{
    public static DailyMission Inst;

    void Awake()
    {
        Inst = this;
    }

    /// <summary>
    /// Each mission of that type not yet completed counts up; reaching its total completes it.
    /// </summary>
    public void AddMissionCount(MISSION_TYPE type, int count)
    {
        GameStat stat = SavedData.Inst._game_stat;

        count_up(type, count, stat.mission_1_type, ref stat.mission_1_cur_count, stat.mission_1_total_count, ref stat.is_mission_1_completed);
        count_up(type, count, stat.mission_2_type, ref stat.mission_2_cur_count, stat.mission_2_total_count, ref stat.is_mission_2_completed);
        count_up(type, count, stat.mission_3_type, ref stat.mission_3_cur_count, stat.mission_3_total_count, ref stat.is_mission_3_completed);
        count_up(type, count, stat.mission_4_type, ref stat.mission_4_cur_count, stat.mission_4_total_count, ref stat.is_mission_4_completed);
    }

    static void count_up(MISSION_TYPE type, int count, MISSION_TYPE mission_type, ref int cur_count, int total_count, ref bool is_completed)
    {
        if (mission_type != type || is_completed)
            return;

        cur_count += count;
        if (cur_count >= total_count)
            is_completed = true;
    }
}
