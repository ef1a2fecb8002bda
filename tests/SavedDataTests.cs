/*
 * Covers SavedData: defaults on first run, loading on later launches, wiping on a version change,
 * rewriting after an unreadable block, and keyed Save and Load of single blocks. It also covers
 * language choice, saving on quit, Delete and Reset, AddItem with its bag mark and missions, hero
 * growth and stage progress. Each Scene.Launch(v) starts over with saved-data version v and reads
 * from PlayerPrefs and the data folder, so values checked after a relaunch are what storage holds.
 */
using System;
using UnityEngine;
using Xunit;

public class SavedDataTests : GameTest
{
    // Launch.
    [Fact]
    public void First_launch_writes_the_defaults_and_a_later_launch_loads_what_was_saved()
    {
        Scene.Launch(1);
        // A first run stores version 1 and the defaults. Hero block 2 gets its fixed key, and hero
        // block 1 is the one selected.
        Assert.Equal(1, PlayerPrefs.GetInt("_saved_data_version"));
        Assert.Equal(100, User.spirit_count);
        Assert.Equal(10, User.heart);
        Assert.Equal("pc_f_1_ab", SavedData.Inst._hero_stat_2.key);
        Assert.Same(SavedData.Inst._hero_stat_1, SavedData.Inst._cur_selected_hero);

        User.spirit_count = 555;
        // The next load turns ASSASSIN into hero block 2 as the selected hero.
        User.selected_hero_type = HERO_TYPE.ASSASSIN;
        SavedData.Inst.SaveAll();

        Scene.Launch(1);
        Assert.Equal(555, User.spirit_count);
        Assert.Same(SavedData.Inst._hero_stat_2, SavedData.Inst._cur_selected_hero);
    }

    [Fact]
    public void A_changed_version_wipes_to_the_defaults()
    {
        Scene.Launch(1);
        User.spirit_count = 555;
        SavedData.Inst.SaveAll();

        // Stored version 1 against launch version 2 resets to the defaults (spirit back to 100)
        // and stores 2.
        Scene.Launch(2);
        Assert.Equal(100, User.spirit_count);
        Assert.Equal(2, PlayerPrefs.GetInt("_saved_data_version"));
    }

    [Fact]
    public void A_block_that_cannot_be_read_is_rewritten_so_every_block_loads_next_time()
    {
        Scene.Launch(1);
        string user_saved = PlayerPrefs.GetString("user_stat");
        // After game_stat is broken, the next launch stores a different user_stat string and a
        // readable game_stat. A third launch with nothing broken leaves user_stat unchanged.
        PlayerPrefs.SetString("game_stat", "not a saved block");

        Scene.Launch(1);
        string rewritten = PlayerPrefs.GetString("user_stat");
        Assert.NotEqual(user_saved, rewritten);
        Assert.NotEqual("not a saved block", PlayerPrefs.GetString("game_stat"));

        Scene.Launch(1);
        Assert.Equal(rewritten, PlayerPrefs.GetString("user_stat"));
    }

    [Fact]
    public void A_block_saved_under_another_key_or_never_saved_does_not_load_and_changes_nothing()
    {
        UserStat saved = new GameObject("user_stat").AddComponent<UserStat>();
        saved.crown = 7;
        // Save and Load take a 32-character key. A block saved under one key does not load under
        // another.
        saved.Save("abcdefghijklmnopqrstuvwxyz123456");

        UserStat loaded = new GameObject("user_stat").AddComponent<UserStat>();
        loaded.crown = 3;
        // A failed Load returns false and leaves the fields as they were (crown stays 3). Loading
        // with the matching key returns true and overwrites them.
        Assert.False(loaded.Load("12345678901234567890123456789012"));
        Assert.Equal(3, loaded.crown);
        Assert.True(loaded.Load("abcdefghijklmnopqrstuvwxyz123456"));
        Assert.Equal(7, loaded.crown);

        // A block never saved also returns false.
        Assert.False(new GameObject("game_stat").AddComponent<GameStat>().Load("abcdefghijklmnopqrstuvwxyz123456"));
    }

    [Theory]
    [InlineData(SystemLanguage.Korean, TEXT_NATION.KOREA)]
    [InlineData(SystemLanguage.ChineseSimplified, TEXT_NATION.CHINA)]
    [InlineData(SystemLanguage.ChineseTraditional, TEXT_NATION.TAIWAN)]
    [InlineData(SystemLanguage.Japanese, TEXT_NATION.JAPAN)]
    [InlineData(SystemLanguage.Unknown, TEXT_NATION.USA)]
    public void With_no_stored_language_the_system_language_decides(SystemLanguage system, TEXT_NATION expected)
    {
        // Korean, Chinese Simplified, Chinese Traditional and Japanese each map to their own
        // nation, and any other language falls back to USA.
        Application.systemLanguage = system;
        Scene.Launch(1);
        Assert.Equal(expected, MainGame.Inst.text_nation);
    }

    [Fact]
    public void A_stored_language_wins_over_the_system_language()
    {
        Scene.Launch(1);
        User.language = TEXT_NATION.SPAIN;
        SavedData.Inst.SaveAll();

        Application.systemLanguage = SystemLanguage.Korean;
        Scene.Launch(1);
        Assert.Equal(TEXT_NATION.SPAIN, MainGame.Inst.text_nation);
    }

    // Quit and wipe.
    [Fact]
    public void Quit_saves_all_four_blocks_and_Delete_makes_the_next_launch_a_first_run()
    {
        Scene scene = Scene.Launch(1);
        User.crown = 5;
        Game.infinity_stage = 7;
        SavedData.Inst._hero_stat_1.exp = 9;
        SavedData.Inst._hero_stat_2.level_index = 3;
        // Send delivers OnApplicationQuit to the scene, which saves the user, game and both hero
        // blocks.
        scene.Send("OnApplicationQuit");

        Scene.Launch(1);
        Assert.Equal(5, User.crown);
        Assert.Equal(7, Game.infinity_stage);
        Assert.Equal(9, SavedData.Inst._hero_stat_1.exp);
        Assert.Equal(3, SavedData.Inst._hero_stat_2.level_index);

        // Delete removes the version key, so the next launch counts as a first run and crown is
        // back to 0.
        SavedData.Inst.Delete();
        Assert.False(PlayerPrefs.HasKey("_saved_data_version"));
        Scene.Launch(1);
        Assert.Equal(0, User.crown);
    }

    [Fact]
    public void Box_slots_and_stars_are_read_back_on_launch_until_Reset_clears_their_files()
    {
        Scene.Launch(1);
        RandomBoxSlotManager.Inst.InsertSlotInfo(SlotBoxKind.gold_box);
        StageStarSaveManager.Inst.SetStageSaveStar(0, 3, 2);
        // Writing 1 after 2 for map 0, stage 3 leaves one record with 1: a later write replaces an
        // earlier one even when it is lower.
        StageStarSaveManager.Inst.SetStageSaveStar(0, 3, 1);

        Scene.Launch(1);
        Assert.Equal(new[] { SlotBoxKind.gold_box }, RandomBoxSlotManager.Inst._slots);
        StageStar stage_star = Assert.Single(StageStarSaveManager.Inst._stage_stars);
        Assert.Equal(1, stage_star.star);

        User.crown = 5;
        // Reset restores default stats, empties the slots in memory and clears their files, so the
        // relaunch finds neither slots nor stars.
        SavedData.Inst.Reset();
        Assert.Equal(0, User.crown);
        Assert.Empty(RandomBoxSlotManager.Inst._slots);

        Scene.Launch(1);
        Assert.Empty(RandomBoxSlotManager.Inst._slots);
        Assert.Empty(StageStarSaveManager.Inst._stage_stars);
    }

    // Items.
    [Fact]
    public void AddItem_grants_each_kind_of_item_and_saves()
    {
        Scene.Launch(1);
        SavedData.Inst.AddItem(ITEM_TYPE.CROWN, 3);
        SavedData.Inst.AddItem(ITEM_TYPE.SPIRIT, 50);
        SavedData.Inst.AddItem(ITEM_TYPE.HEART, 5);
        SavedData.Inst.AddItem(ITEM_TYPE.ELEMENTAL_FIRE, 5);
        SavedData.Inst.AddItem(ITEM_TYPE.CONSUME_EXP, 2);
        SavedData.Inst.AddItem(ITEM_TYPE.PET_3, 1);

        Scene.Launch(1);
        // Crown, spirit and hearts add to their fields: 0 + 3, 100 + 50 and 10 + 5. Elementals and
        // consumables are counted in the bag, and PET_3 sets pet_3_level. Crown is not a bag item,
        // so its bag count is 0.
        Assert.Equal(3, User.crown);
        Assert.Equal(150, User.spirit_count);
        Assert.Equal(15, User.heart);
        Assert.Equal(5, SavedData.Inst.GetInvenItemCount(ITEM_TYPE.ELEMENTAL_FIRE));
        Assert.Equal(2, SavedData.Inst.GetInvenItemCount(ITEM_TYPE.CONSUME_EXP));
        Assert.Equal(1, User.pet_3_level);
        Assert.Equal(0, SavedData.Inst.GetInvenItemCount(ITEM_TYPE.CROWN));
    }

    [Fact]
    public void Only_a_gain_raises_the_new_bag_mark()
    {
        Scene.Launch(1);
        // A negative amount does not raise the mark; a positive one does.
        SavedData.Inst.AddItem(ITEM_TYPE.CONSUME_GRINDER, -1);
        Assert.False(NewCheckManager.Inst.IsNewBag);
        SavedData.Inst.AddItem(ITEM_TYPE.ELEMENTAL_WATER, 1);
        Assert.True(NewCheckManager.Inst.IsNewBag);
    }

    [Fact]
    public void Elementals_count_one_a_grant_toward_their_daily_missions_until_completed()
    {
        Scene.Launch(1);
        Game.mission_2_type = MISSION_TYPE.ELEMENTAL_GET;
        Game.mission_2_total_count = 2;

        // Each grant counts one whatever its amount. After three grants the mission stops at its
        // total of 2 and is completed. Mission 1 is untouched.
        SavedData.Inst.AddItem(ITEM_TYPE.ELEMENTAL_WIND, 5);
        Assert.Equal(1, Game.mission_2_cur_count);
        Assert.False(Game.is_mission_2_completed);
        SavedData.Inst.AddItem(ITEM_TYPE.ELEMENTAL_EARTH, 5);
        SavedData.Inst.AddItem(ITEM_TYPE.ELEMENTAL_EARTH, 5);
        Assert.Equal(2, Game.mission_2_cur_count);
        Assert.True(Game.is_mission_2_completed);
        Assert.Equal(0, Game.mission_1_cur_count);
    }

    // Hero growth.
    [Fact]
    public void LevelUp_at_a_milestone_rewards_spirit_reports_and_refreshes_the_skill_locks()
    {
        Scene.Launch(1);
        HeroStat hero = SavedData.Inst._cur_selected_hero;
        hero.level_index = 3;
        // From level 3, AddExp drops the fraction of 12.9, giving 12. LevelUp to 4 zeroes exp,
        // pays 100 spirit (100 + 100), shows a toast, reports an achievement and refreshes the
        // skill locks.
        SavedData.Inst.AddExp(12.9f);
        Assert.Equal(12, hero.exp);

        SavedData.Inst.LevelUp();
        Assert.Equal(4, hero.level_index);
        Assert.Equal(0, hero.exp);
        Assert.Equal(200, User.spirit_count);
        Assert.Contains("Toast:  You got 100 spirit.", Log);
        Assert.Contains("Social.ReportProgress YOUR_ACHIEVEMENT_ID_100LV", Log);
        Assert.Contains("Menu_Game.SetSkillLocks", Log);
    }

    [Fact]
    public void LevelUp_off_a_milestone_gives_nothing_and_skips_the_locks_without_the_HUD()
    {
        Scene.Launch(1);
        // Detaching ui_game hides the HUD from lookup. Going from level 0 to 1 then pays nothing
        // and logs no SetSkillLocks.
        MainGame.Inst._ui_root_layer_2.transform.Find("ui_game").SetParent(null);

        SavedData.Inst.LevelUp();
        Assert.Equal(1, SavedData.Inst._cur_selected_hero.level_index);
        Assert.Equal(100, User.spirit_count);
        Assert.DoesNotContain("SetSkillLocks", Log);
    }

    [Fact]
    public void Stat_enchants_go_to_the_selected_hero_and_never_fall_below_zero()
    {
        Scene.Launch(1);
        User.selected_hero_type = HERO_TYPE.ASSASSIN;
        // Changes follow selected_hero_type at call time: ASSASSIN gives hero block 2 2 − 1 = 1.
        // Hero block 1 at 0 stays 0 after MinusStatEnchantCount.
        SavedData.Inst.AddStatEnchantCount(2);
        SavedData.Inst.MinusStatEnchantCount();
        Assert.Equal(1, SavedData.Inst._hero_stat_2.stat_enchant_count);

        User.selected_hero_type = HERO_TYPE.FIGHTER;
        SavedData.Inst.MinusStatEnchantCount();
        Assert.Equal(0, SavedData.Inst._hero_stat_1.stat_enchant_count);
    }

    // Stage progress.
    [Fact]
    public void Stage_progress_boss_counts_version_and_day_are_kept()
    {
        Scene.Launch(1);
        Game.current_map_index_d = 1;
        Game.current_map_index_h = 5;
        for (int difficulty = 0; difficulty < 3; difficulty++)
        {
            Game.current_difficulty_index = difficulty;
            // Difficulty 0 with map 0 bumps n_m1, difficulty 1 with map 1 bumps d_m2, and
            // difficulty 2 with map 5 bumps h_m6.
            SavedData.Inst.ClearStage();
        }
        Assert.Equal(1, Game.n_m1_stage);
        Assert.Equal(1, Game.d_m2_stage);
        Assert.Equal(1, Game.h_m6_stage);

        StaticClass_InGame.BOSS_STAGE_NUM = 3;
        // Boss number 3 uses the selected hero's third boss slots: one clear and two challenges.
        // Number 7 has no slot and reads 0.
        SavedData.Inst.BossStageClear();
        SavedData.Inst.BossStageChallenge();
        SavedData.Inst.BossStageChallenge();
        Assert.Equal(1, SavedData.Inst.GetBossClearCount());
        Assert.Equal(2, SavedData.Inst.GetBossChallengeCount());
        StaticClass_InGame.BOSS_STAGE_NUM = 7;
        Assert.Equal(0, SavedData.Inst.GetBossClearCount());

        SavedData.Inst.AddVersionUp();
        Assert.Equal(0, User.version);
        // The day of the week is kept as its name.
        SavedData.Inst.SaveDayOfWeek(14, 50, DayOfWeek.Monday);
        Assert.Equal("Monday", Game.saved_day_of_week);
    }

    [Fact]
    public void Only_the_furthest_stage_advances_and_the_map_slot_stops_at_99()
    {
        Scene.Launch(1);
        Game.current_stage_index_n = 5;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 2;
        // Clearing in-map 2 while the furthest stage is 5 leaves it at 5.
        SavedData.Inst.ClearStage();
        Assert.Equal(5, Game.current_stage_index_n);

        Game.current_stage_index_n = 99;
        Game.n_m1_stage = 99;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 99;
        // Clearing in-map 99 at furthest stage 99 moves it to 100, while the map slot already at
        // 99 stays there.
        SavedData.Inst.ClearStage();
        Assert.Equal(100, Game.current_stage_index_n);
        Assert.Equal(99, Game.n_m1_stage);
    }
}
