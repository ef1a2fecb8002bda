/*
 * Drives UnityAds.ShowRewardedAd with each reward tag, and ShowAd, then checks user values, saved
 * inventory, game state flags and the shared Log text. The ad outcome is set through
 * Advertisement.isReady and Advertisement.showResult, so ready, skipped and failed cases can all
 * be covered. Each test first launches scene 1, where spirit_count reads 100 when no reward has
 * been granted.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class UnityAdsTests : GameTest
{
    /// <summary>
    /// Read on each access, so it always returns the component on the current MainGame instance.
    /// </summary>
    static UnityAds Ads { get { return MainGame.Inst.GetComponent<UnityAds>(); } }

    // Rewarded ads.
    [Fact]
    public void A_watched_spirit_ad_grants_300_spirit_saves_and_turns_off_the_free_button()
    {
        Scene scene = Scene.Launch(1);
        Ads.ShowRewardedAd("spirit");

        Assert.Contains("Toast:  You got 300 spirit.", Log);
        Assert.False(Button(scene.result_sucess, "btn_to_free").enabled);
        // Launching again and reading the count checks that the grant was stored, not only
        // announced by the toast.
        Scene.Launch(1);
        Assert.Equal(400, User.spirit_count);
    }

    [Fact]
    public void Lobby_rewards_grant_spirit_hearts_and_a_challenge_and_refresh_their_screens()
    {
        Scene.Launch(1);
        Ads.ShowRewardedAd("crown");
        // The crown tag is expected to give 300 spirit at once and refresh Menu_MainMenu.
        Assert.Equal(300, User.spirit_count);
        Assert.Contains("Menu_MainMenu.RefreshUI", Log);

        // In the game state, heart still gives hearts and clears the shop's third button and the
        // start button, but does not refresh the main menu, so RefreshUI stays at one match.
        MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
        Ads.ShowRewardedAd("heart");
        Assert.Equal(30, User.heart);
        Assert.False(MainGame.Inst._state_main_menu.GetShop()._btn_active[2]);
        Assert.False(MainGame.Inst._state_main_menu.GetGameStart()._btn_active);
        Assert.Single(Regex.Matches(Log, "Menu_MainMenu.RefreshUI"));

        // Back in the main menu, a heart reward does refresh it, which makes the second match.
        MainGame.Inst.ChangeState(CONSTANT.STATE_MAIN_MENU);
        Ads.ShowRewardedAd("heart");
        Assert.Equal(2, Regex.Matches(Log, "Menu_MainMenu.RefreshUI").Count);

        // The challenge tag adds one to ABC_count and refreshes the ABC challenge count.
        Ads.ShowRewardedAd("challenge");
        Assert.Equal(1, User.ABC_count);
        Assert.Contains("Menu_MainMenu_ABC.Challenge_Count_Refresh", Log);
    }

    [Fact]
    public void In_game_rewards_revive_the_hero_and_turn_auto_control_back_on()
    {
        Scene.Launch(1);
        Hero hero = MainGame.Inst.HeroMain;
        // Zero HP and the game over flag set up the state that a resurrection reward must undo.
        hero._cur_hp = 0f;
        StaticClass_InGame.IS_GAME_OVER = true;
        Ads.ShowRewardedAd("resurrection");
        Assert.Equal(100f, hero._cur_hp);
        Assert.Equal(HERO_STATE.MOVE, hero._state);
        Assert.False(StaticClass_InGame.IS_GAME_OVER);
        Assert.Contains("GimmickEffectManager.HeroResurrection", Log);

        // Clearing the saved flag first proves that autostop turns on both the hero's and the
        // user's auto control.
        User.is_auto_control = false;
        Ads.ShowRewardedAd("autostop");
        Assert.True(hero._is_auto_control);
        Assert.True(User.is_auto_control);
        // autostop must not reset the auto timer; only the autotimer tag logs
        // Menu_Game.AutoTimerReset.
        Assert.DoesNotContain("AutoTimerReset", Log);
        Ads.ShowRewardedAd("autotimer");
        Assert.Contains("Menu_Game.AutoTimerReset", Log);
    }

    [Fact]
    public void Item_rewards_grant_the_item_queue_a_consumable_once_and_close_the_popup_and_pause()
    {
        Scene.Launch(1);
        Menu popup = MainGame.Inst._state_main_menu.GetShop();
        // An open popup and a zero time scale model a paused screen; the reward must close both
        // and set the time scale back to 1.
        MainGame.Inst._cur_popup = popup;
        Time.timeScale = 0f;

        Ads.ShowRewardedAd("CONSUME_GRINDER");
        // Shown twice, the grinder count reaches 80 at 40 per grant, yet CONSUME_ITEM_LIST holds
        // GRINDER_1 only once.
        Ads.ShowRewardedAd("CONSUME_GRINDER");
        Assert.Equal(80, SavedData.Inst.GetInvenItemCount(ITEM_TYPE.CONSUME_GRINDER));
        Assert.Equal(new[] { "GRINDER_1" }, StaticClass_InGame.CONSUME_ITEM_LIST);
        Assert.Contains("Toast:  You got Grinder x40.", Log);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(popup.gameObject.activeSelf);
        Assert.False(MainGame.Inst.GetPause().gameObject.activeSelf);

        // An elemental item grants 100 and makes SKILL_3 the active skill button.
        Ads.ShowRewardedAd("ELEMENTAL_FIRE");
        Assert.Equal(100, SavedData.Inst.GetInvenItemCount(ITEM_TYPE.ELEMENTAL_FIRE));
        Assert.Equal(SKILL_BTN_TYPE.SKILL_3, MainGame.Inst._state_game.GetMenuGame()._active_skill_btn);
    }

    [Fact]
    public void With_no_ad_ready_only_the_toast_shows()
    {
        Scene.Launch(1);
        // With isReady false, neither call reaches Advertisement.Show; only the toast is logged
        // and no spirit is granted.
        Advertisement.isReady = false;
        Ads.ShowRewardedAd("spirit");
        Ads.ShowAd();

        Assert.Contains("Toast:  No ad is ready yet. Please try again later.", Log);
        Assert.DoesNotContain("Advertisement.Show", Log);
        Assert.Equal(100, User.spirit_count);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void An_ad_not_watched_to_the_end_grants_nothing(ShowResult result)
    {
        Scene scene = Scene.Launch(1);
        // Skipped and Failed both leave spirit at its launch value and keep the free button
        // enabled.
        Advertisement.showResult = result;
        Ads.ShowRewardedAd("spirit");

        Assert.Equal(100, User.spirit_count);
        Assert.True(Button(scene.result_sucess, "btn_to_free").enabled);
    }

    [Fact]
    public void ShowAd_plays_the_video_placement_and_grants_nothing()
    {
        Scene.Launch(1);
        // ShowAd logs the video placement with a Finished result, yet unlike rewarded ads it
        // changes no spirit.
        Ads.ShowAd();

        Assert.Contains("Advertisement.Show video: Finished", Log);
        Assert.Equal(100, User.spirit_count);
    }
}
