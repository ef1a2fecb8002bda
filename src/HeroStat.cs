/// <summary>
/// One hero's level, stat points, skills and boss records. SavedData.Reset gives the defaults.
/// </summary>
public class HeroStat : StatBlock
{
    public string key;
    public HERO_TYPE hero_type;
    /// <summary>
    /// Changed through SavedData on whichever hero User.selected_hero_type names at the time of the
    /// call. Subtracting from 0 leaves 0.
    /// </summary>
    public int stat_enchant_count;
    /// <summary>
    /// Starts at 0. AddExp drops the fraction, so 12.9 adds 12. LevelUp adds one level and sets exp
    /// back to 0; going from 3 to 4 pays 100 spirit.
    /// </summary>
    public int level_index;
    public int exp;

    public int hp_stat_point;
    public int attack_stat_point;
    public int defence_stat_point;
    public int critical_ratio_stat_point;
    public int critical_probability_stat_point;
    public int avoid_stat_point;
    public int accuracy_stat_point;
    public int critical_defence_ratio_point;

    public string hero_skill_1;
    public string hero_skill_2;
    public string hero_skill_3;
    public string hero_skill_4;
    public string hero_skill_5;

    /// <summary>
    /// Slots 1 to 6 are picked by StaticClass_InGame.BOSS_STAGE_NUM. A number outside that range,
    /// such as 7, reads as 0.
    /// </summary>
    public int stage_boss_1_clear_count;
    public int stage_boss_2_clear_count;
    public int stage_boss_3_clear_count;
    public int stage_boss_4_clear_count;
    public int stage_boss_5_clear_count;
    public int stage_boss_6_clear_count;

    public int stage_boss_1_challenge_count;
    public int stage_boss_2_challenge_count;
    public int stage_boss_3_challenge_count;
    public int stage_boss_4_challenge_count;
    public int stage_boss_5_challenge_count;
    public int stage_boss_6_challenge_count;

    public int pet_level;
}
