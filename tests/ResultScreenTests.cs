/*
 * Drives the stage success and infinite result screens through Scene: Launch starts a run with the
 * given saved-data version, Press clicks a named button, and Frame advances time. Each test then
 * checks StaticClass_InGame, the saved stats, the box-slot and star managers, and the log. Because
 * Launch reloads from storage, relaunching inside a test shows what was actually saved.
 */
using System.Text.RegularExpressions;
using Xunit;

public class ResultScreenTests : GameTest
{
    /// <summary>
    /// True when MainGame's current state is the main menu state.
    /// </summary>
    static bool In_main_menu()
    {
        return MainGame.Inst.IsSameState(MainGame.Inst.GetState(CONSTANT.STATE_MAIN_MENU));
    }

    static string Label(Menu screen, string path)
    {
        return screen.transform.Find(path).GetComponent<UILabel>().text;
    }

    /// <summary>
    /// Global stage 599 is map 5 × 100 + in-map 99, the sixth map's last stage. Play index 100 is
    /// the same stage counted from 1.
    /// </summary>
    static void At_the_last_stage_of_a_difficulty()
    {
        StaticClass_InGame.STAGE_INDEX = 599;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 99;
        StaticClass_InGame.STAGE_INDEX_PLAY = 100;
        StaticClass_InGame.MAP_INDEX = 5;
    }

    // The stage result screen.
    [Fact]
    public void Stage_result_scores_the_stars_fills_a_slot_and_lobby_returns_to_the_main_menu_after_the_delay()
    {
        // The argument is the saved-data version, and 1 matches the stored one, so nothing is
        // wiped.
        Scene scene = Scene.Launch(1);
        Assert.Contains("MenuExp.RefreshUI", Log);
        Menu_Game_Result_Sucess result = scene.result_sucess;
        StaticClass_InGame.MAP_INDEX = 2;
        StaticClass_InGame.STAGE_INDEX = 207;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 7;
        StaticClass_InGame.STAGE_INDEX_PLAY = 8;

        result.Show(true, 0.3f);
        result.maxCombo.text = "300";
        // With combo 300 and 60, two stars show (sprite_start2 but not sprite_start3) and a silver
        // box fills one slot and raises the new-box mark. The star record uses the one-based play
        // index: map 2, stage 8, 2 stars.
        result.SetStar(60f);
        Assert.True(Shown(result, "content/sprite_start2"));
        Assert.False(Shown(result, "content/sprite_start3"));
        Assert.True(Shown(result, "content/random_box/silver"));
        Assert.Equal(new[] { SlotBoxKind.silver_box }, RandomBoxSlotManager.Inst._slots);
        Assert.True(NewCheckManager.Inst.IsNewRandomBox);
        StageStar stage_star = Assert.Single(StageStarSaveManager.Inst._stage_stars);
        Assert.Equal((2, 8, 2), (stage_star.map, stage_star.stage, stage_star.star));

        // The lobby hides the screen and steps every stage index by one: 207 to 208, 7 to 8 and 8
        // to 9.
        scene.Press(result.gameObject, "btn_to_lobby");
        Assert.False(result.gameObject.activeSelf);
        Assert.Equal((208, 8, 9), (StaticClass_InGame.STAGE_INDEX, StaticClass_InGame.STAGE_INDEX_IN_MAP, StaticClass_InGame.STAGE_INDEX_PLAY));
        // The switch to the main menu is delayed: it has not happened after 0.5 s but has after 1
        // s.
        scene.Frame(0.5f);
        Assert.False(In_main_menu());
        scene.Frame(0.5f);
        Assert.True(In_main_menu());
    }

    [Fact]
    public void Star_ranges_include_their_min_and_exclude_their_max()
    {
        Scene scene = Scene.Launch(1);
        Menu_Game_Result_Sucess result = scene.result_sucess;
        // Combo 250 with a value of 0 still earns the silver box.
        result.maxCombo.text = "250";
        result.SetStar(0f);
        Assert.True(Shown(result, "content/random_box/silver"));

        result.maxCombo.text = "0";
        // Combo 0 with 59.4 gives no star and no box, so the slot count stays at one, yet a star
        // record of 0 is still written.
        result.SetStar(59.4f);
        Assert.False(Shown(result, "content/sprite_start1"));
        Assert.False(Shown(result, "content/random_box/backlight"));
        Assert.Single(RandomBoxSlotManager.Inst._slots);
        Assert.Equal(0, Assert.Single(StageStarSaveManager.Inst._stage_stars).star);

        // The infinite screen's SetStar with 0 and 10 gives three stars and puts a gold box in the
        // second slot.
        scene.result_infinity.SetStar(0f, 10);
        Assert.True(Shown(scene.result_infinity, "content/sprite_start3"));
        Assert.Equal(SlotBoxKind.gold_box, RandomBoxSlotManager.Inst._slots[1]);
    }

    [Fact]
    public void Lobby_at_a_maps_end_unlocks_the_next_map_and_saves()
    {
        Scene scene = Scene.Launch(1);
        StaticClass_InGame.STAGE_INDEX = 99;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 99;
        StaticClass_InGame.STAGE_INDEX_PLAY = 100;
        // In-map 99 with the furthest stage at 100 marks a map's end. The lobby turns this into
        // map 1, stage 0, and the relaunch shows that it was saved.
        Game.current_stage_index_n = 100;
        scene.Press(scene.result_sucess.gameObject, "btn_to_lobby");

        Scene.Launch(1);
        Assert.Equal(1, Game.current_map_index_n);
        Assert.Equal(0, Game.current_stage_index_n);
    }

    [Fact]
    public void Lobby_at_a_difficultys_end_moves_to_the_first_map_of_the_next_difficulty()
    {
        Scene scene = Scene.Launch(1);
        At_the_last_stage_of_a_difficulty();
        scene.Press(scene.result_sucess.gameObject, "btn_to_lobby");

        // The statics go back to the first stage (index 0, play 1) of map 0 under difficulty 1.
        // The saved progress and UI selection follow to difficulty 1, map 0.
        Assert.Equal((0, 0, 1, 0, 1), (StaticClass_InGame.STAGE_INDEX, StaticClass_InGame.STAGE_INDEX_IN_MAP,
            StaticClass_InGame.STAGE_INDEX_PLAY, StaticClass_InGame.MAP_INDEX, StaticClass_InGame.DIFFICULTY_INDEX));
        Assert.Equal((1, 1, 0), (Game.current_difficulty_index, Game.ui_difficulty_selected, Game.ui_map_selected));
    }

    [Fact]
    public void Stage_free_spirit_is_granted_once_and_free_heart_gives_twenty()
    {
        Scene scene = Scene.Launch(1);
        scene.Press(scene.result_sucess.gameObject, "btn_to_free");
        scene.Press(scene.result_sucess.gameObject, "btn_to_free");
        scene.Press(scene.result_sucess.gameObject, "btn_heart_free");

        // Defaults are 100 spirit and 10 hearts. Two free-spirit presses end at 400, so only one
        // grant of 300 was made. The free heart adds 20, giving 30.
        Assert.Equal(400, User.spirit_count);
        Assert.Equal(30, User.heart);
    }

    [Fact]
    public void Next_stage_and_replay_cost_a_heart_and_load_their_stage()
    {
        Scene scene = Scene.Launch(1);
        StaticClass_InGame.STAGE_INDEX = 4;
        // From index 4, the next stage is index 5, whose key is one-based stage_6. It costs one
        // heart (10 to 9), enters the game state, refreshes consumables and hides the screen.
        scene.Press(scene.result_sucess.gameObject, "btn_to_next_stage");
        Assert.Equal(9, User.heart);
        Assert.Equal("stage_6", StaticClass_InGame.STAGE_NORMAL);
        Assert.True(MainGame.Inst.IsSameState(MainGame.Inst._state_game));
        Assert.Contains("Menu_Game.ConsumeItemRefresh", Log);
        Assert.False(scene.result_sucess.gameObject.activeSelf);

        // Replay reloads the current stage: index 5 and stage_6 again, for one more heart (9 to
        // 8).
        scene.Press(scene.result_sucess.gameObject, "btn_to_replay");
        Assert.Equal(8, User.heart);
        Assert.Equal(5, StaticClass_InGame.STAGE_INDEX);
        Assert.Equal("stage_6", StaticClass_InGame.STAGE_NORMAL);
    }

    [Fact]
    public void Next_stage_at_a_difficultys_end_loads_the_first_stage_of_the_next_difficulty()
    {
        Scene scene = Scene.Launch(1);
        At_the_last_stage_of_a_difficulty();
        scene.Press(scene.result_sucess.gameObject, "btn_to_next_stage");

        // After the sixth map's last stage, the next stage is stage_1 of map 0 under difficulty 1.
        Assert.Equal("stage_1", StaticClass_InGame.STAGE_NORMAL);
        Assert.Equal((0, 1), (StaticClass_InGame.MAP_INDEX, StaticClass_InGame.DIFFICULTY_INDEX));
    }

    [Fact]
    public void Without_hearts_next_stage_and_replay_do_nothing_but_say_so()
    {
        Scene scene = Scene.Launch(1);
        User.heart = 0;
        scene.Press(scene.result_sucess.gameObject, "btn_to_next_stage");
        scene.Press(scene.result_sucess.gameObject, "btn_to_replay");

        // With 0 hearts, neither button moves the stage or hides the screen, and each press logs
        // the same toast once, hence two matches.
        Assert.Equal(0, StaticClass_InGame.STAGE_INDEX);
        Assert.True(scene.result_sucess.gameObject.activeSelf);
        Assert.Equal(2, Regex.Matches(Log, "Toast:  Not enough hearts.").Count);
    }

    // The infinite result screen.
    [Fact]
    public void Infinite_result_shows_and_grants_the_runs_spirit_with_the_bonus_and_keeps_the_records()
    {
        Scene scene = Scene.Launch(1);
        Menu_Game_Result_Infinity result = scene.result_infinity;
        User.infinite_index = 4;
        StaticClass_InGame.START_SPIRIT_COUNT = 100;
        StaticClass_InGame.SPIRIT_COUNT = 180;
        Menu_Game_NumericCombo.max_combo_count = 12;
        Menu_MainMenu_Infinity.play_time = 125f;

        result.Show(true, 0.3f);
        // infinite_index 4 is shown as round 5. 125 seconds is 2 × 60 + 5, so the time reads 2 :
        // 05.
        Assert.Equal("5", Label(result, "Text_Box/Round/Count"));
        Assert.Equal("12", Label(result, "Text_Box/Max_Combo/Count"));
        Assert.Equal("2 : 05", Label(result, "Text_Box/Max_Playtime/Time"));
        // The run gained 180 − 100 = 80 spirit, and the label shows 130, which is 50 more.
        // START_SPIRIT_COUNT becomes 100 + 130 = 230.
        Assert.Equal("x 130", Label(result, "Text_Box/Spirit/Count"));
        Assert.Equal(230, StaticClass_InGame.START_SPIRIT_COUNT);

        // The relaunch shows the grant (default 100 + 130) and the new records were saved.
        Scene.Launch(1);
        Assert.Equal(230, User.spirit_count);
        Assert.Equal((4, 12, 125f), (Game.infinity_stage, Game.infinity_combo, Game.infinity_time));
    }

    [Fact]
    public void The_best_stage_is_only_raised_and_the_score_sums_the_stages_played()
    {
        Scene scene = Scene.Launch(1);
        Game.infinity_stage = 9;
        User.infinite_index = 4;
        scene.result_infinity.Show(true, 0.3f);
        // A run reaching index 4 leaves the stored best of 9 unchanged.
        Assert.Equal(9, Game.infinity_stage);

        StaticClass_InGame.INFINITY_START_ROUND = 1;
        // With start round 1 and infinite_index 4 the score is 900, written as 200 + 300 + 400. A
        // start round equal to the index gives 0.
        Assert.Equal(200 + 300 + 400, scene.result_infinity.AccumulateScore());
        StaticClass_InGame.INFINITY_START_ROUND = 4;
        Assert.Equal(0, scene.result_infinity.AccumulateScore());
    }

    [Fact]
    public void Infinite_lobby_resets_the_run_and_returns_to_the_main_menu_after_the_delay()
    {
        Scene scene = Scene.Launch(1);
        MainGame.Inst.HeroMain.Move_Dir = DIR.RIGHT;
        scene.Press(scene.result_infinity.gameObject, "btn_to_lobby");

        // The lobby stops movement by setting Move_Dir to CENTER but leaves the facing _dir at
        // RIGHT. It resets the infinite spawner and reaches the main menu within 1 s.
        Assert.Equal(DIR.CENTER, MainGame.Inst.HeroMain.Move_Dir);
        Assert.Equal(DIR.RIGHT, MainGame.Inst.HeroMain._dir);
        Assert.Contains("InfiniteSpawnManager.Reset", Log);
        scene.Frame(1f);
        Assert.True(In_main_menu());
    }

    [Fact]
    public void Every_third_lobby_or_replay_press_shows_an_interstitial()
    {
        Scene scene = Scene.Launch(1);
        // Lobby and replay presses share one counter, so the third press of either kind shows the
        // single interstitial.
        scene.Press(scene.result_infinity.gameObject, "btn_to_lobby");
        scene.Press(scene.result_infinity.gameObject, "btn_to_replay");
        scene.Press(scene.result_infinity.gameObject, "btn_to_lobby");

        Assert.Single(Regex.Matches(Log, "interstitial shown"));
    }

    [Fact]
    public void Infinite_replay_costs_five_hearts_and_restarts_from_the_start_round()
    {
        Scene scene = Scene.Launch(1);
        StaticClass_InGame.INFINITY_START_ROUND = 2;
        StaticClass_InGame.IS_GAME_OVER = true;
        MainGame.Inst.HeroMain._cur_hp = 0f;
        Menu_Game_NumericCombo.combo_count = 7;
        scene.Press(scene.result_infinity.gameObject, "btn_to_replay");

        // Replay costs five hearts (10 to 5). It restarts at start round 2 (key stage_2), clears
        // game over, refills hp to 100, zeroes the combo and recycles monsters.
        Assert.Equal(5, User.heart);
        Assert.Equal("stage_2", InfiniteSpawnManager.Inst._stage_key);
        Assert.False(StaticClass_InGame.IS_GAME_OVER);
        Assert.Equal(100f, MainGame.Inst.HeroMain._cur_hp);
        Assert.Equal(0, Menu_Game_NumericCombo.combo_count);
        Assert.Contains("MonsterManager.RecycleAll", Log);

        // With 4 hearts, which is fewer than 5, replay changes nothing and the run stays over.
        User.heart = 4;
        StaticClass_InGame.IS_GAME_OVER = true;
        scene.Press(scene.result_infinity.gameObject, "btn_to_replay");
        Assert.Equal(4, User.heart);
        Assert.True(StaticClass_InGame.IS_GAME_OVER);
    }

    [Fact]
    public void Resurrection_revives_through_the_ad_and_continues_from_the_round_reached()
    {
        Scene scene = Scene.Launch(1);
        User.infinite_index = 6;
        MainGame.Inst.HeroMain._cur_hp = 0f;
        // The ad result is Finished, so resurrection refills hp to 100, restores the skill
        // buttons, sets the start round to the reached index 6 and hides the screen.
        scene.Press(scene.result_infinity.gameObject, "btn_to_resurrection");

        Assert.Contains("Menu_Game.SetSkillBtns", Log);
        Assert.Equal(100f, MainGame.Inst.HeroMain._cur_hp);
        Assert.Equal(6, StaticClass_InGame.INFINITY_START_ROUND);
        Assert.False(scene.result_infinity.gameObject.activeSelf);
    }

    [Fact]
    public void Infinite_free_spirit_is_granted_once_and_free_heart_gives_twenty()
    {
        Scene scene = Scene.Launch(1);
        MainGame.Inst.Game_Mode = GAME_MODE.INFINITE;
        scene.Press(scene.result_infinity.gameObject, "btn_to_free");
        scene.Press(scene.result_infinity.gameObject, "btn_to_free");
        scene.Press(scene.result_infinity.gameObject, "btn_heart_free");

        // In infinite mode the grants match the stage screen's (one 300 spirit, 20 hearts), and
        // the stage screen's free button stays enabled.
        Assert.Equal(400, User.spirit_count);
        Assert.Equal(30, User.heart);
        Assert.True(Button(scene.result_sucess, "btn_to_free").enabled);
    }
}
