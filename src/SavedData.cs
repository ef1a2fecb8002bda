/*
 * Keeps the player's persistent progress in four records (one user record, one game record and two
 * hero records) and exposes the last-awakened instance through a static field so other scripts can
 * reach it. Awake compares a version stored in PlayerPrefs with the inspector value and calls
 * Reset on a missing or different version. It then loads every record with one shared key, picks
 * the text language, and if any load failed it saves the in-memory values and reloads all four.
 * Start then caches the selected hero record. The hero-specific methods read that cached record,
 * so they depend on Start or GetCurSelectedHeroStat having run first.
 */
using UnityEngine;
using System;

public class SavedData : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake with no check for an existing instance, so whichever instance runs Awake
    /// last wins; Reset and reward_spirit also go through this field rather than through this.
    /// </summary>
    public static SavedData Inst;

    /// <summary>
    /// Any inequality with the stored PlayerPrefs value triggers a full Reset on the next launch,
    /// whether the stored value is higher or lower.
    /// </summary>
    public int _saved_data_version;

    public UserStat _user_stat;
    public GameStat _game_stat;
    public HeroStat _hero_stat_1;
    public HeroStat _hero_stat_2;
    public HeroStat _cur_selected_hero;

    /// <summary>
    /// The same value is passed to every Load and Save call in this class, so all four records are
    /// written and read with it.
    /// </summary>
    readonly string _common_key = "12345678901234567890123456789012";


    void Awake()
    {
        
        Inst = this;

        // On first launch the version key is absent, so defaults are written before any Load runs,
        // and the loads below read back those defaults.
        if (!PlayerPrefs.HasKey("_saved_data_version")) //if finds no data
        {
            Reset();
            PlayerPrefs.SetInt("_saved_data_version", _saved_data_version);
        }
        else //if finds data
        {
            int saved_version = PlayerPrefs.GetInt("_saved_data_version");

            // Example: stored 3 with field 4 resets, and stored 5 with field 4 resets too; only an
            // exact match keeps existing data.
            if (saved_version != _saved_data_version)
            {
                Reset();
                PlayerPrefs.SetInt("_saved_data_version", _saved_data_version);
            }
        }



        // Becomes false if any of the four Load calls returns false, which triggers the
        // save-and-reload recovery at the end of Awake.
        bool is_all_loaded = true;

        // The user record must be loaded before the language check, because that check reads
        // _user_stat.language.
        if (!_user_stat.Load(_common_key))
            is_all_loaded = false;

        // NONE is the value Reset writes, so fresh data takes its language from the device.
        // MainGame.Inst must already be set when this Awake runs. The language chosen here goes
        // only to MainGame.Inst.text_nation and is not written back to _user_stat.language in this
        // method.
        if(SavedData.Inst._user_stat.language == TEXT_NATION.NONE)
        {
            // Chinese and ChineseSimplified both map to CHINA, ChineseTraditional maps to TAIWAN,
            // and any language not listed falls back to USA.
            SystemLanguage system_language = Application.systemLanguage;

            if(system_language == SystemLanguage.Korean)
                MainGame.Inst.text_nation = TEXT_NATION.KOREA;
            else if(system_language == SystemLanguage.Chinese)
                MainGame.Inst.text_nation = TEXT_NATION.CHINA;
            else if(system_language == SystemLanguage.ChineseSimplified)
                MainGame.Inst.text_nation = TEXT_NATION.CHINA;
            else if(system_language == SystemLanguage.ChineseTraditional)
                MainGame.Inst.text_nation = TEXT_NATION.TAIWAN;
            else if(system_language == SystemLanguage.Thai)
                MainGame.Inst.text_nation = TEXT_NATION.THAILAND;
            else if(system_language == SystemLanguage.English)
                MainGame.Inst.text_nation = TEXT_NATION.USA;
            else if(system_language == SystemLanguage.Spanish)
                MainGame.Inst.text_nation = TEXT_NATION.SPAIN;
            else if(system_language == SystemLanguage.Japanese)
                MainGame.Inst.text_nation = TEXT_NATION.JAPAN;
            else
                MainGame.Inst.text_nation = TEXT_NATION.USA;
        }else
        {
            // A saved language other than NONE overrides the device language.
            MainGame.Inst.text_nation = SavedData.Inst._user_stat.language;
        }

        if (!_game_stat.Load(_common_key))
            is_all_loaded = false;

        if (!_hero_stat_1.Load(_common_key))
            is_all_loaded = false;

        if (!_hero_stat_2.Load(_common_key))
            is_all_loaded = false;

        // Example: if only the game record fails to load, all four records are still saved from
        // memory and all four reloaded, so the records that loaded correctly are rewritten with
        // the same values.
        if(!is_all_loaded)
        {
            SaveAll();

            _user_stat.Load(_common_key);
            _game_stat.Load(_common_key);

            _hero_stat_1.Load(_common_key);
            _hero_stat_2.Load(_common_key);
        }

    }

    void Start()
    {
        // Runs after Awake has loaded the records, so the cached hero matches the loaded
        // selected_hero_type; the returned value is not used here.
        GetCurSelectedHeroStat();
    }

    /// <summary>
    /// Saves the same four records as SaveAll, so changes made by methods that do not save
    /// themselves (ClearStage, boss counters, enchant counts, SaveDayOfWeek) are written at quit.
    /// </summary>
    void OnApplicationQuit()
    {
        _user_stat.Save(_common_key);
        _game_stat.Save(_common_key);
        _hero_stat_1.Save(_common_key);
        _hero_stat_2.Save(_common_key);
    }

    void SaveUserStat()
    {
        _user_stat.Save(_common_key);
    }

    void SaveGameStat()
    {
        _game_stat.Save(_common_key);
    }

    /// <summary>
    /// Both hero records are saved whichever hero is selected.
    /// </summary>
    void SaveHeroStats()
    {
        _hero_stat_1.Save(_common_key);
        _hero_stat_2.Save(_common_key);
    }

    /// <summary>
    /// Used by Awake's recovery path, by Reset and by reward_spirit.
    /// </summary>
    public void SaveAll()
    {
        SaveUserStat();
        SaveGameStat();
        SaveHeroStats();
    }

    /// <summary>
    /// Changes only _user_stat.version in memory, which is separate from _saved_data_version; Reset
    /// sets it to -1, so the first call after a reset gives 0.
    /// </summary>
    public void AddVersionUp()
    {
        _user_stat.version++;
    }

    /// <summary>
    /// FIGHTER selects hero record 1 and ASSASSIN selects record 2. Any other selected_hero_type
    /// leaves _cur_selected_hero at its previous value, which may be null or the inspector value.
    /// </summary>
    public HeroStat GetCurSelectedHeroStat()
    {
        if (_user_stat.selected_hero_type == HERO_TYPE.FIGHTER)
            _cur_selected_hero = _hero_stat_1;
        else if (_user_stat.selected_hero_type == HERO_TYPE.ASSASSIN)
            _cur_selected_hero = _hero_stat_2;

        return _cur_selected_hero;
    }

    /// <summary>
    /// Clears every PlayerPrefs key, including the version key, so the next Awake treats the data
    /// as missing and calls Reset; the in-memory records are left unchanged.
    /// </summary>
    public void Delete()
    {
        PlayerPrefs.DeleteAll();
    }
    
    /// <summary>
    /// Overwrites the four records with starting values, saves them, and then asks the random box
    /// and stage star managers to clear their own save files. _user_stat.selected_hero_type and
    /// _game_stat.saved_week are not assigned here, so they keep their current values.
    /// </summary>
    public void Reset()
    {
        _user_stat.key = string.Empty;
        _user_stat.language = TEXT_NATION.NONE;
        _user_stat.is_first_lobby = false;

        _user_stat.is_google_login = false;

        // The player starts with 100 spirit and 10 hearts; the other currencies and inventory
        // counts start at 0.
        _user_stat.spirit_count = 100;
        _user_stat.user_index = -1;
        _user_stat.user_id = string.Empty;
        _user_stat.nick_name = string.Empty;
        _user_stat.guest_id = string.Empty;
        // Identifiers start at -1 or empty strings until they are filled elsewhere.
        _user_stat.version = -1;
        _user_stat.crown = 0;
        _user_stat.heart = 10;
        _user_stat.fire_elemental = 0;
        _user_stat.wind_elemental = 0;
        _user_stat.earth_elemental = 0;
        _user_stat.water_elemental = 0;
        _user_stat.consume_spirit = 0;
        _user_stat.consume_exp = 0;
        _user_stat.consume_grinder = 0;
        _user_stat.consume_refine_kit = 0;
        // Only pet 1 starts owned at level 1 and equipped; pets 2 to 4 start at 0 until AddItem
        // sets them to 1.
        _user_stat.pet_1_level = 1;
        _user_stat.pet_2_level = 0;
        _user_stat.pet_3_level = 0;
        _user_stat.pet_4_level = 0;
        _user_stat.mail = string.Empty;
        _user_stat.ABC_count = 0;
        _user_stat.ABC_win = 0;
        _user_stat.cur_equipped_pet = ITEM_TYPE.PET_1;
        _user_stat.is_auto_control = true;
        _user_stat.infinite_index = 0;

        // Every difficulty starts at map 0, stage 0, and every per-map progress field starts at 0.
        _game_stat.current_map_index_n = 0;
        _game_stat.current_stage_index_n = 0;
        _game_stat.current_map_index_d = 0;
        _game_stat.current_stage_index_d = 0;
        _game_stat.current_map_index_h = 0;
        _game_stat.current_stage_index_h = 0;
        _game_stat.n_m1_stage = 0;
        _game_stat.n_m2_stage = 0;
        _game_stat.n_m3_stage = 0;
        _game_stat.n_m4_stage = 0;
        _game_stat.n_m5_stage = 0;
        _game_stat.n_m6_stage = 0;
        _game_stat.d_m1_stage = 0;
        _game_stat.d_m2_stage = 0;
        _game_stat.d_m3_stage = 0;
        _game_stat.d_m4_stage = 0;
        _game_stat.d_m5_stage = 0;
        _game_stat.d_m6_stage = 0;
        _game_stat.h_m1_stage = 0;
        _game_stat.h_m2_stage = 0;
        _game_stat.h_m3_stage = 0;
        _game_stat.h_m4_stage = 0;
        _game_stat.h_m5_stage = 0;
        _game_stat.h_m6_stage = 0;
        _game_stat.infinity_time = 0.0f;
        _game_stat.infinity_stage = 0;
        _game_stat.infinity_combo = 0;
        _game_stat.current_difficulty_index = 0;
        _game_stat.ui_difficulty_selected = 0;
        _game_stat.ui_map_selected = 0;
        _game_stat.saved_day = 0;
        _game_stat.saved_day_of_week = string.Empty;
        _game_stat.daily_reward_count = 0;
        _game_stat.mission_1_name = string.Empty;
        _game_stat.mission_1_type = MISSION_TYPE.NONE;
        // Each mission and achievement starts with type NONE, a total count of int.MaxValue and a
        // current count of 0.
        _game_stat.mission_1_total_count = int.MaxValue;
        _game_stat.mission_1_cur_count = 0;
        _game_stat.is_mission_1_completed = false;
        _game_stat.mission_2_name = string.Empty;
        _game_stat.mission_2_type = MISSION_TYPE.NONE;
        _game_stat.mission_2_total_count = int.MaxValue;
        _game_stat.mission_2_cur_count = 0;
        _game_stat.is_mission_2_completed = false;
        _game_stat.mission_3_name = string.Empty;
        _game_stat.mission_3_type = MISSION_TYPE.NONE;
        _game_stat.mission_3_total_count = int.MaxValue;
        _game_stat.mission_3_cur_count = 0;
        _game_stat.is_mission_3_completed = false;
        _game_stat.mission_4_name = string.Empty;
        _game_stat.mission_4_type = MISSION_TYPE.NONE;
        _game_stat.mission_4_total_count = int.MaxValue;
        _game_stat.mission_4_cur_count = 0;
        _game_stat.is_mission_4_completed = false;
        // Achievement indices start at 1, while the mission slots have no index field.
        _game_stat.achievement_1_index = 1;
        _game_stat.achievement_1_name = string.Empty;
        _game_stat.achievement_1_type = MISSION_TYPE.NONE;
        _game_stat.achievement_1_total_count = int.MaxValue;
        _game_stat.achievement_1_cur_count = 0;
        _game_stat.achievement_1_numeric_count = 0;
        _game_stat.achievement_2_index = 1;
        _game_stat.achievement_2_name = string.Empty;
        _game_stat.achievement_2_type = MISSION_TYPE.NONE;
        _game_stat.achievement_2_total_count = int.MaxValue;
        _game_stat.achievement_2_cur_count = 0;
        _game_stat.achievement_2_numeric_count = 0;
        _game_stat.achievement_3_index = 1;
        _game_stat.achievement_3_name = string.Empty;
        _game_stat.achievement_3_type = MISSION_TYPE.NONE;
        _game_stat.achievement_3_total_count = int.MaxValue;
        _game_stat.achievement_3_cur_count = 0;
        _game_stat.achievement_3_numeric_count = 0;
        _game_stat.achievement_4_index = 1;
        _game_stat.achievement_4_name = string.Empty;
        _game_stat.achievement_4_type = MISSION_TYPE.NONE;
        _game_stat.achievement_4_total_count = int.MaxValue;
        _game_stat.achievement_4_cur_count = 0;
        _game_stat.achievement_4_numeric_count = 0;
        _game_stat.achievement_5_index = 1;
        _game_stat.achievement_5_name = string.Empty;
        _game_stat.achievement_5_type = MISSION_TYPE.NONE;
        _game_stat.achievement_5_total_count = int.MaxValue;
        _game_stat.achievement_5_cur_count = 0;
        _game_stat.achievement_5_numeric_count = 0;
        _game_stat.achievement_6_index = 1;
        _game_stat.achievement_6_name = string.Empty;
        _game_stat.achievement_6_type = MISSION_TYPE.NONE;
        _game_stat.achievement_6_total_count = int.MaxValue;
        _game_stat.achievement_6_cur_count = 0;
        _game_stat.achievement_6_numeric_count = 0;

        // Hero record 1 is tied to FIGHTER, matching the FIGHTER branch in GetCurSelectedHeroStat
        // and in the enchant methods.
        _hero_stat_1.key = "pc_m_1_ab";
        _hero_stat_1.hero_type = HERO_TYPE.FIGHTER;
        _hero_stat_1.stat_enchant_count = 0;
        _hero_stat_1.level_index = 0;
        _hero_stat_1.exp = 0;
        _hero_stat_1.hp_stat_point = 0;
        _hero_stat_1.attack_stat_point = 0;
        _hero_stat_1.defence_stat_point = 0;
        _hero_stat_1.critical_ratio_stat_point = 0;
        _hero_stat_1.critical_probability_stat_point = 0;
        _hero_stat_1.avoid_stat_point = 0;
        _hero_stat_1.accuracy_stat_point = 0;
        _hero_stat_1.critical_defence_ratio_point = 0;
        _hero_stat_1.hero_skill_1 = "id_skill_f_1_1";
        _hero_stat_1.hero_skill_2 = "id_skill_f_2_1";
        _hero_stat_1.hero_skill_3 = "id_skill_f_3_1";
        _hero_stat_1.hero_skill_4 = "id_skill_f_4_1";
        _hero_stat_1.hero_skill_5 = "id_skill_f_5_1";

        _hero_stat_1.stage_boss_1_clear_count = 0;
        _hero_stat_1.stage_boss_2_clear_count = 0;
        _hero_stat_1.stage_boss_3_clear_count = 0;
        _hero_stat_1.stage_boss_4_clear_count = 0;
        _hero_stat_1.stage_boss_5_clear_count = 0;
        _hero_stat_1.stage_boss_6_clear_count = 0;

        _hero_stat_1.stage_boss_1_challenge_count = 0;
        _hero_stat_1.stage_boss_2_challenge_count = 0;
        _hero_stat_1.stage_boss_3_challenge_count = 0;
        _hero_stat_1.stage_boss_4_challenge_count = 0;
        _hero_stat_1.stage_boss_5_challenge_count = 0;
        _hero_stat_1.stage_boss_6_challenge_count = 0;

        _hero_stat_1.pet_level = 0;


        // Hero record 2 is tied to ASSASSIN, matching the branch that selects _hero_stat_2.
        _hero_stat_2.key = "pc_f_1_ab";
        _hero_stat_2.hero_type = HERO_TYPE.ASSASSIN;
        _hero_stat_2.stat_enchant_count = 0;
        _hero_stat_2.level_index = 0;
        _hero_stat_2.exp = 0;
        _hero_stat_2.hp_stat_point = 0;
        _hero_stat_2.attack_stat_point = 0;
        _hero_stat_2.defence_stat_point = 0;
        _hero_stat_2.critical_ratio_stat_point = 0;
        _hero_stat_2.critical_probability_stat_point = 0;
        _hero_stat_2.avoid_stat_point = 0;
        _hero_stat_2.accuracy_stat_point = 0;
        _hero_stat_2.critical_defence_ratio_point = 0;
        _hero_stat_2.hero_skill_1 = "id_skill_a_1_1";
        _hero_stat_2.hero_skill_2 = "id_skill_a_2_1";
        _hero_stat_2.hero_skill_3 = "id_skill_a_3_1";
        _hero_stat_2.hero_skill_4 = "id_skill_a_4_1";
        _hero_stat_2.hero_skill_5 = "id_skill_a_5_1";

        _hero_stat_2.stage_boss_1_clear_count = 0;
        _hero_stat_2.stage_boss_2_clear_count = 0;
        _hero_stat_2.stage_boss_3_clear_count = 0;
        _hero_stat_2.stage_boss_4_clear_count = 0;
        _hero_stat_2.stage_boss_5_clear_count = 0;
        _hero_stat_2.stage_boss_6_clear_count = 0;

        _hero_stat_2.stage_boss_1_challenge_count = 0;
        _hero_stat_2.stage_boss_2_challenge_count = 0;
        _hero_stat_2.stage_boss_3_challenge_count = 0;
        _hero_stat_2.stage_boss_4_challenge_count = 0;
        _hero_stat_2.stage_boss_5_challenge_count = 0;
        _hero_stat_2.stage_boss_6_challenge_count = 0;

        _hero_stat_2.pet_level = 0;

        // Writes the defaults right away, so the Load calls that follow in Awake read them back.
        SaveAll();

        // Both managers are null-checked because Reset can run from Awake, when they may not exist
        // yet.
        if (RandomBoxSlotManager.Inst != null)
            RandomBoxSlotManager.Inst.ClearSaveFile();

        if (StageStarSaveManager.Inst != null)
            StageStarSaveManager.Inst.ClearSaveFile();
    }

    /// <summary>
    /// Chooses the hero from selected_hero_type directly rather than from _cur_selected_hero, and
    /// any type other than FIGHTER goes to hero record 2. There is no clamp and no save here.
    /// </summary>
    public void AddStatEnchantCount(int added_stat_enchant_count)
    {
        if(_user_stat.selected_hero_type == HERO_TYPE.FIGHTER)
        {
            _hero_stat_1.stat_enchant_count += added_stat_enchant_count;
        }else
        {
            _hero_stat_2.stat_enchant_count += added_stat_enchant_count;
        }
    }

    /// <summary>
    /// Decrements and then clamps at zero, so 0 becomes -1 and then 0 again, while 3 becomes 2.
    /// </summary>
    public void MinusStatEnchantCount()
    {
        if(_user_stat.selected_hero_type == HERO_TYPE.FIGHTER)
        {
            _hero_stat_1.stat_enchant_count--;
            _hero_stat_1.stat_enchant_count = Mathf.Max(_hero_stat_1.stat_enchant_count, 0);
        }else
        {
            _hero_stat_2.stat_enchant_count--;
            _hero_stat_2.stat_enchant_count = Mathf.Max(_hero_stat_2.stat_enchant_count, 0);
        }
    }

    public void AddExp(float exp)
    {
        // The cast truncates toward zero, so 12.9 adds 12 and -3.7 adds -3. The exp is added to
        // _cur_selected_hero, then both hero records are saved.
        _cur_selected_hero.exp += (int)exp;

        SaveHeroStats();
    }

    /// <summary>
    /// Adds to the counter matching item_type. HEART is handed to HeartChargeManager instead of
    /// _user_stat.heart, and the pet items set a level of 1 instead of adding. Negative counts are
    /// applied without a clamp, and every call ends with SaveUserStat, even for an item type that
    /// matches no branch.
    /// </summary>
    public void AddItem(ITEM_TYPE item_type, int count)
    {
        if(item_type == ITEM_TYPE.CROWN)
        {
            _user_stat.crown += count;
        }
        else if(item_type == ITEM_TYPE.SPIRIT)
        {
            _user_stat.spirit_count += count;
        }
        else if(item_type == ITEM_TYPE.HEART)
        {
            HeartChargeManager.Inst.AddHeart(count);
        }
        else if(item_type == ITEM_TYPE.ELEMENTAL_FIRE)
        {
            _user_stat.fire_elemental += count;

            // Counts as one ELEMENTAL_GET whatever count is, including zero or a negative count.
            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            // The new-bag flag is raised only when items are added and the total ends up nonzero:
            // adding 3 to 0 sets it, adding -2 does not.
            if (_user_stat.fire_elemental != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.ELEMENTAL_WIND)
        {
            _user_stat.wind_elemental += count;

            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            if (_user_stat.wind_elemental != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.ELEMENTAL_EARTH)
        {
            _user_stat.earth_elemental += count;

            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            if (_user_stat.earth_elemental != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.ELEMENTAL_WATER)
        {
            _user_stat.water_elemental += count;

            DailyMission.Inst.AddMissionCount(MISSION_TYPE.ELEMENTAL_GET, 1);

            if (_user_stat.water_elemental != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.CONSUME_SPIRIT)
        {
            _user_stat.consume_spirit += count;

            if (_user_stat.consume_spirit != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.CONSUME_EXP)
        {
            _user_stat.consume_exp += count;

            if (_user_stat.consume_exp != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.CONSUME_GRINDER)
        {
            _user_stat.consume_grinder += count;

            if (_user_stat.consume_grinder != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.CONSUME_REFINE_KIT)
        {
            _user_stat.consume_refine_kit += count;

            if (_user_stat.consume_refine_kit != 0 && count > 0)
                NewCheckManager.Inst.IsNewBag = true;
        }
        else if(item_type == ITEM_TYPE.PET_2)
        {
            _user_stat.pet_2_level = 1;
        }
        else if (item_type == ITEM_TYPE.PET_3)
        {
            _user_stat.pet_3_level = 1;
        }
        else if (item_type == ITEM_TYPE.PET_4)
        {
            _user_stat.pet_4_level = 1;
        }

        SaveUserStat();
    }

    /// <summary>
    /// Advances progress only when the stage just played equals the furthest stage for the current
    /// difficulty, so replaying an earlier stage changes nothing. Difficulty 0, 1 and 2 use the _n,
    /// _d and _h fields respectively, and any other value does nothing. Nothing is saved here.
    /// </summary>
    public void ClearStage()
    {
        switch (_game_stat.current_difficulty_index)
        {
            case 0:

                if(StaticClass_InGame.STAGE_INDEX_IN_MAP == _game_stat.current_stage_index_n)
                {
                    // Example: difficulty 0, map 2, current_stage_index_n 7 and stage 7 played
                    // gives index 8 and n_m3_stage = 8.
                    _game_stat.current_stage_index_n++;

                    // Once the index reaches 100 the per-map field is no longer updated and keeps
                    // 99; a map index outside 0 to 5 likewise updates only the current index.
                    if(_game_stat.current_stage_index_n < 100)
                    {
                        switch (_game_stat.current_map_index_n)
                        {
                            case 0:
                                _game_stat.n_m1_stage = _game_stat.current_stage_index_n;
                                break;
                            case 1:
                                _game_stat.n_m2_stage = _game_stat.current_stage_index_n;
                                break;
                            case 2:
                                _game_stat.n_m3_stage = _game_stat.current_stage_index_n;
                                break;
                            case 3:
                                _game_stat.n_m4_stage = _game_stat.current_stage_index_n;
                                break;
                            case 4:
                                _game_stat.n_m5_stage = _game_stat.current_stage_index_n;
                                break;
                            case 5:
                                _game_stat.n_m6_stage = _game_stat.current_stage_index_n;
                                break;
                        }
                    }
                }

                break;
            case 1:

                if(StaticClass_InGame.STAGE_INDEX_IN_MAP == _game_stat.current_stage_index_d)
                {
                    _game_stat.current_stage_index_d++;

                    if(_game_stat.current_stage_index_d < 100)
                    {
                        switch (_game_stat.current_map_index_d)
                        {
                            case 0:
                                _game_stat.d_m1_stage = _game_stat.current_stage_index_d;
                                break;
                            case 1:
                                _game_stat.d_m2_stage = _game_stat.current_stage_index_d;
                                break;
                            case 2:
                                _game_stat.d_m3_stage = _game_stat.current_stage_index_d;
                                break;
                            case 3:
                                _game_stat.d_m4_stage = _game_stat.current_stage_index_d;
                                break;
                            case 4:
                                _game_stat.d_m5_stage = _game_stat.current_stage_index_d;
                                break;
                            case 5:
                                _game_stat.d_m6_stage = _game_stat.current_stage_index_d;
                                break;
                        }
                    }
                }

                break;
            case 2:

                if(StaticClass_InGame.STAGE_INDEX_IN_MAP == _game_stat.current_stage_index_h)
                {
                    _game_stat.current_stage_index_h++;

                    if(_game_stat.current_stage_index_h < 100)
                    {
                        switch (_game_stat.current_map_index_h)
                        {
                            case 0:
                                _game_stat.h_m1_stage = _game_stat.current_stage_index_h;
                                break;
                            case 1:
                                _game_stat.h_m2_stage = _game_stat.current_stage_index_h;
                                break;
                            case 2:
                                _game_stat.h_m3_stage = _game_stat.current_stage_index_h;
                                break;
                            case 3:
                                _game_stat.h_m4_stage = _game_stat.current_stage_index_h;
                                break;
                            case 4:
                                _game_stat.h_m5_stage = _game_stat.current_stage_index_h;
                                break;
                            case 5:
                                _game_stat.h_m6_stage = _game_stat.current_stage_index_h;
                                break;
                        }
                    }
                }

                break;
        }
    }

    /// <summary>
    /// Shows a toast built from the localized format text and the count, then adds the spirit
    /// through AddItem, which already saves the user record. SaveAll then writes all four records.
    /// </summary>
    void reward_spirit(int count)
    {
        ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_spirit"), count), true);
        SavedData.Inst.AddItem(ITEM_TYPE.SPIRIT, count);
        SavedData.Inst.SaveAll();
    }

    /// <summary>
    /// Increments level_index and, at the listed values, reports a completed achievement through
    /// Unity's Social API and grants spirit. From 4 to 49 a reward comes every 5 levels with 100 to
    /// 1000 spirit, then at 59 to 99 every 10 levels with the amounts shown. Example: 8 becomes 9,
    /// which reports the achievement and grants 200 spirit.
    /// </summary>
    public void LevelUp()
    {
        _cur_selected_hero.level_index++;

        switch (_cur_selected_hero.level_index)
        {
            case 4:
                // A progress of 100 marks the achievement complete, and the null callback means
                // the result is ignored.
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_100LV", 100, null);
                reward_spirit(100);
                break;
            case 9:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_200LV", 100, null);
                reward_spirit(200);
                break;
            case 14:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_300LV", 100, null);
                reward_spirit(300);
                break;
            case 19:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_400LV", 100, null);
                reward_spirit(400);
                break;
            case 24:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_500LV", 100, null);
                reward_spirit(500);
                break;
            case 29:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_600LV", 100, null);
                reward_spirit(600);
                break;
            case 34:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_700LV", 100, null);
                reward_spirit(700);
                break;
            case 39:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_800LV", 100, null);
                reward_spirit(800);
                break;
            case 44:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_900LV", 100, null);
                reward_spirit(900);
                break;
            case 49:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1000LV", 100, null);
                reward_spirit(1000);
                break;
            case 59:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_1500LV", 100, null);
                reward_spirit(1500);
                break;
            case 69:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_2000LV", 100, null);
                reward_spirit(2000);
                break;
            case 79:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_3000LV", 100, null);
                reward_spirit(3000);
                break;
            case 89:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_5000LV", 100, null);
                reward_spirit(5000);
                break;
            case 99:
                Social.ReportProgress("YOUR_ACHIEVEMENT_ID_10000LV", 100, null);
                reward_spirit(10000);
                break;
        }

        // Exp is set to zero rather than reduced, so any surplus over the level threshold is
        // dropped. Because reward_spirit runs SaveAll first, that save holds the new level with
        // the old exp until the save below.
        _cur_selected_hero.exp = 0;

        SaveHeroStats();

        // The skill locks are refreshed only while the game menu exists.
        if(MainGame.Inst._state_game.GetMenuGame() != null)
            MainGame.Inst._state_game.GetMenuGame().SetSkillLocks();
    }

    /// <summary>
    /// Increments the clear counter for BOSS_STAGE_NUM 1 to 6 on the cached hero; any other value
    /// changes nothing, and nothing is saved here.
    /// </summary>
    public void BossStageClear()
    {
        if (StaticClass_InGame.BOSS_STAGE_NUM == 1)
            _cur_selected_hero.stage_boss_1_clear_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 2)
            _cur_selected_hero.stage_boss_2_clear_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 3)
            _cur_selected_hero.stage_boss_3_clear_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 4)
            _cur_selected_hero.stage_boss_4_clear_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 5)
            _cur_selected_hero.stage_boss_5_clear_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
            _cur_selected_hero.stage_boss_6_clear_count++;
    }

    /// <summary>
    /// Returns 0 for a BOSS_STAGE_NUM outside 1 to 6, the same value as a boss that has never been
    /// cleared.
    /// </summary>
    public int GetBossClearCount()
    {
        if (StaticClass_InGame.BOSS_STAGE_NUM == 1)
            return _cur_selected_hero.stage_boss_1_clear_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 2)
            return _cur_selected_hero.stage_boss_2_clear_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 3)
            return _cur_selected_hero.stage_boss_3_clear_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 4)
            return _cur_selected_hero.stage_boss_4_clear_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 5)
            return _cur_selected_hero.stage_boss_5_clear_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
            return _cur_selected_hero.stage_boss_6_clear_count;

        return 0;
    }

    /// <summary>
    /// Same mapping as BossStageClear but for the challenge counters; out-of-range values are
    /// ignored and nothing is saved here.
    /// </summary>
    public void BossStageChallenge()
    {
        if (StaticClass_InGame.BOSS_STAGE_NUM == 1)
            _cur_selected_hero.stage_boss_1_challenge_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 2)
            _cur_selected_hero.stage_boss_2_challenge_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 3)
            _cur_selected_hero.stage_boss_3_challenge_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 4)
            _cur_selected_hero.stage_boss_4_challenge_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 5)
            _cur_selected_hero.stage_boss_5_challenge_count++;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
            _cur_selected_hero.stage_boss_6_challenge_count++;
    }

    /// <summary>
    /// Returns 0 for a BOSS_STAGE_NUM outside 1 to 6.
    /// </summary>
    public int GetBossChallengeCount()
    {
        if (StaticClass_InGame.BOSS_STAGE_NUM == 1)
            return _cur_selected_hero.stage_boss_1_challenge_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 2)
            return _cur_selected_hero.stage_boss_2_challenge_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 3)
            return _cur_selected_hero.stage_boss_3_challenge_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 4)
            return _cur_selected_hero.stage_boss_4_challenge_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 5)
            return _cur_selected_hero.stage_boss_5_challenge_count;
        if (StaticClass_InGame.BOSS_STAGE_NUM == 6)
            return _cur_selected_hero.stage_boss_6_challenge_count;

        return 0;
    }

    /// <summary>
    /// Covers only the elemental and consumable items; CROWN, SPIRIT, HEART and the pets return 0
    /// here even though AddItem handles them.
    /// </summary>
    public int GetInvenItemCount(ITEM_TYPE item_type)
    {
        if (item_type == ITEM_TYPE.ELEMENTAL_FIRE)
            return _user_stat.fire_elemental;
        if (item_type == ITEM_TYPE.ELEMENTAL_WIND)
            return _user_stat.wind_elemental;
        if (item_type == ITEM_TYPE.ELEMENTAL_EARTH)
            return _user_stat.earth_elemental;
        if (item_type == ITEM_TYPE.ELEMENTAL_WATER)
            return _user_stat.water_elemental;
        if (item_type == ITEM_TYPE.CONSUME_SPIRIT)
            return _user_stat.consume_spirit;
        if (item_type == ITEM_TYPE.CONSUME_EXP)
            return _user_stat.consume_exp;
        if (item_type == ITEM_TYPE.CONSUME_GRINDER)
            return _user_stat.consume_grinder;
        if (item_type == ITEM_TYPE.CONSUME_REFINE_KIT)
            return _user_stat.consume_refine_kit;

        return 0;
    }

    /// <summary>
    /// The day of week is stored as its enum name, so DayOfWeek.Monday is saved as "Monday". The
    /// values stay in memory until a later save writes the game record.
    /// </summary>
    public void SaveDayOfWeek(int day, int week, DayOfWeek now_day_of_week)
    {
        _game_stat.saved_day = day;
        _game_stat.saved_week = week;
        _game_stat.saved_day_of_week = now_day_of_week.ToString();
    }
}
