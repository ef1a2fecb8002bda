/// <summary>
/// Stage progress per difficulty (n, d, h) and map, the infinite-mode records, the daily data, the
/// four daily missions and the six achievements. SavedData.Reset gives the defaults.
/// </summary>
public class GameStat : StatBlock
{
    /// <summary>
    /// Difficulty 0, 1 and 2 select the n, d and h fields below. For example, ClearStage with index
    /// 1 and current_map_index_d 1 adds one to d_m2_stage.
    /// </summary>
    public int current_difficulty_index;
    /// <summary>
    /// When the stage result lobby is reached at the end of a difficulty, current_difficulty_index
    /// and ui_difficulty_selected move to the next difficulty and ui_map_selected returns to 0.
    /// </summary>
    public int ui_difficulty_selected;
    public int ui_map_selected;

    /// <summary>
    /// Furthest progress per difficulty. The stage index only moves forward and reaches 100 after a
    /// map's last stage (in-map 99). The lobby then turns that 100 into the next map at stage 0.
    /// </summary>
    public int current_map_index_n;
    public int current_stage_index_n;
    public int current_map_index_d;
    public int current_stage_index_d;
    public int current_map_index_h;
    public int current_stage_index_h;

    /// <summary>
    /// Clear counts per map, with m1 to m6 standing for map index 0 to 5. ClearStage adds one to
    /// the slot of the current difficulty and map, and never raises it past 99.
    /// </summary>
    public int n_m1_stage;
    public int n_m2_stage;
    public int n_m3_stage;
    public int n_m4_stage;
    public int n_m5_stage;
    public int n_m6_stage;
    public int d_m1_stage;
    public int d_m2_stage;
    public int d_m3_stage;
    public int d_m4_stage;
    public int d_m5_stage;
    public int d_m6_stage;
    public int h_m1_stage;
    public int h_m2_stage;
    public int h_m3_stage;
    public int h_m4_stage;
    public int h_m5_stage;
    public int h_m6_stage;

    /// <summary>
    /// Infinite-mode bests. infinity_time is seconds of play, so 125 is shown as 2 : 05.
    /// infinity_stage is only raised: a run reaching round index 4 leaves a stored 9 unchanged.
    /// </summary>
    public float infinity_time;
    public int infinity_stage;
    public int infinity_combo;

    public int saved_day;
    public int saved_week;
    /// <summary>
    /// Holds the DayOfWeek name as text, such as Monday, rather than its number.
    /// </summary>
    public string saved_day_of_week;
    public int daily_reward_count;

    /// <summary>
    /// Four daily missions. cur_count rises toward total_count, and the completed flag is set when
    /// they meet. An ELEMENTAL_GET mission counts one per grant whatever the amount, and stops
    /// counting once it is completed.
    /// </summary>
    public string mission_1_name;
    public MISSION_TYPE mission_1_type;
    public int mission_1_total_count;
    public int mission_1_cur_count;
    public bool is_mission_1_completed;

    public string mission_2_name;
    public MISSION_TYPE mission_2_type;
    public int mission_2_total_count;
    public int mission_2_cur_count;
    public bool is_mission_2_completed;

    public string mission_3_name;
    public MISSION_TYPE mission_3_type;
    public int mission_3_total_count;
    public int mission_3_cur_count;
    public bool is_mission_3_completed;

    public string mission_4_name;
    public MISSION_TYPE mission_4_type;
    public int mission_4_total_count;
    public int mission_4_cur_count;
    public bool is_mission_4_completed;

    /// <summary>
    /// Six achievement slots, each with a mission's fields plus an index and a numeric count.
    /// </summary>
    public int achievement_1_index;
    public string achievement_1_name;
    public MISSION_TYPE achievement_1_type;
    public int achievement_1_total_count;
    public int achievement_1_cur_count;
    public int achievement_1_numeric_count;

    public int achievement_2_index;
    public string achievement_2_name;
    public MISSION_TYPE achievement_2_type;
    public int achievement_2_total_count;
    public int achievement_2_cur_count;
    public int achievement_2_numeric_count;

    public int achievement_3_index;
    public string achievement_3_name;
    public MISSION_TYPE achievement_3_type;
    public int achievement_3_total_count;
    public int achievement_3_cur_count;
    public int achievement_3_numeric_count;

    public int achievement_4_index;
    public string achievement_4_name;
    public MISSION_TYPE achievement_4_type;
    public int achievement_4_total_count;
    public int achievement_4_cur_count;
    public int achievement_4_numeric_count;

    public int achievement_5_index;
    public string achievement_5_name;
    public MISSION_TYPE achievement_5_type;
    public int achievement_5_total_count;
    public int achievement_5_cur_count;
    public int achievement_5_numeric_count;

    public int achievement_6_index;
    public string achievement_6_name;
    public MISSION_TYPE achievement_6_type;
    public int achievement_6_total_count;
    public int achievement_6_cur_count;
    public int achievement_6_numeric_count;
}
