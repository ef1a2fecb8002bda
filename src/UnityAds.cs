/*
 * Runs Unity Ads video placements and turns a finished rewarded view into an in-game grant.
 * ShowRewardedAd stores a reward key in a shared field and shows the "rewardedVideo" placement.
 * When playback ends, the ads SDK calls HandleShowResult, which reads that key and applies the
 * matching grant to saved data, the hero or the current UI, then saves. ShowAd plays the "video"
 * placement with an empty callback, so it grants nothing. Each reward branch works directly on
 * MainGame, SavedData and static in-game flags.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GunnerState;

public class UnityAds : MonoBehaviour
{
    public void Awake()
    {
        // Initializing in Awake lets the SDK start loading before any Show request; until a
        // placement is ready, both show methods skip the ad.
        Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");
    }

    public void ShowAd()
    {
        // If the default placement is not ready, the call does nothing and gives the player no
        // message, unlike the rewarded path.
        if (Advertisement.IsReady())
        {
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResultNoReward;

            Advertisement.Show("video", options);
        }
    }
    /// <summary>
    /// Pending reward key, written by ShowRewardedAd and read by HandleShowResult; only one request
    /// is tracked, so the callback acts on whichever key was set last.
    /// </summary>
    string _reward = string.Empty;
    public void ShowRewardedAd(string reward)
    {
        // Check if UnityAds ready before calling Show method:
        // 광고 show 시도
        // Set before the readiness check, so even a request that shows no ad replaces the
        // pending key.
        _reward = reward;
        if (Advertisement.IsReady("rewardedVideo"))
        {
            /*
					rewardedVideo 광고의 프로세스를 보여줌
					HandleShowResult : result에 따른 후속패턴 처리
				 */
            ShowOptions options = new ShowOptions();
            options.resultCallback = HandleShowResult;

            Advertisement.Show("rewardedVideo", options);
        }
        else
        {
            // When the rewarded placement cannot be shown yet, the player gets a toast with the
            // localized not-ready text instead.
            ToastMessage.Inst.Open(string.Empty, HelperClass.GetText(ENUM_TEXT.id_text_ad_ready), true);
        }
    }

    /*
	  Show 함수 호출했을 때 호출되는 함수
	 */
    private void HandleShowResultNoReward(ShowResult result)
    {

    }
    /// <summary>
    /// Only a Finished result grants anything; Skipped and Failed just log, and the stored key is
    /// left in place.
    /// </summary>
    private void HandleShowResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                {
                    Debug.Log("The ad was successfully shown.");
                    // Keys are matched exactly and case-sensitively; an unknown key falls to
                    // default and grants nothing, but the data is still saved below.
                    switch (_reward)
                    {
                        case "spirit":
                            // Grants 300 spirit and disables the ad button on the result screen of
                            // the current mode; in any mode other than STAGE or INFINITE only the
                            // spirit is added.
                            ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_spirit"), 300), true);
                            SavedData.Inst.AddItem(ITEM_TYPE.SPIRIT, 300);

                            if (MainGame.Inst.Game_Mode == GAME_MODE.STAGE)
                            {
                                MainGame.Inst._state_game.GetResultSucess().BtnActive(false);
                            }
                            else if (MainGame.Inst.Game_Mode == GAME_MODE.INFINITE)
                            {
                                MainGame.Inst._state_game.GetInfinityResult().BtnActive(false);
                            }
                            break;
                        case "crown":
                            // Reuses the spirit reward text and item type, here with 200, then
                            // refreshes the whole main menu.
                            ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_spirit"), 200), true);
                            SavedData.Inst.AddItem(ITEM_TYPE.SPIRIT, 200);

                            MainGame.Inst._state_main_menu.GetMainMenu().RefreshUI(GAME_EVENT.REFRESH_UI_ALL);
                            break;
                        //하트충전
                        case "heart":
                            ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_heart"), 20), true);
                            SavedData.Inst.AddItem(ITEM_TYPE.HEART, 20);
                            // The shop and game-start panels may not exist at callback time, hence
                            // the null checks; on the shop, button index 2 is the one disabled.
                            if (MainGame.Inst._state_main_menu.GetShop() != null)
                                MainGame.Inst._state_main_menu.GetShop().BtnActive(2, false);

                            if (MainGame.Inst._state_main_menu.GetGameStart() != null)
                                MainGame.Inst._state_main_menu.GetGameStart().BtnActive(false);

                            // The main menu is refreshed only when it is the active state, so a
                            // heart granted elsewhere updates data without touching that UI.
                            var state = MainGame.Inst.GetState(CONSTANT.STATE_MAIN_MENU) as StateMainMenu;
                            if (state != null && MainGame.Inst.IsSameState(state))
                            {
                                MainGame.Inst._state_main_menu.GetMainMenu().RefreshUI(GAME_EVENT.REFRESH_UI_ALL);
                            }
                            break;

                        case "challenge":
                            ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_reward_challenge"), 1), true);
                            // Adds one challenge entry directly on the user stats, matching the
                            // count of 1 shown in the toast.
                            SavedData.Inst._user_stat.ABC_count++;

                            MainGame.Inst._state_main_menu.GetABC().Challenge_Count_Refresh();
                            break;

                        case "resurrection":
                            // Revives the hero at full health and clears the game-over flag so
                            // play resumes, with the menu label hidden and the resurrection effect
                            // played.
                            MainGame.Inst.HeroMain._cur_hp = MainGame.Inst.HeroMain._hp;
                            MainGame.Inst.HeroMain.ChangeState(HERO_STATE.MOVE);
                            StaticClass_InGame.IS_GAME_OVER = false;
                            MainGame.Inst._state_game.GetMenuGame().HideLabel();
                            GimmickEffectManager.Inst.HeroResurrection();
                            break;
                        case "autostop":
                            // Both auto keys switch the controller on and persist the flag;
                            // autotimer also resets the auto timer.
                            HelperClass.SetAutoController(true);
                            SavedData.Inst._user_stat.is_auto_control = true;
                            break;
                        case "autotimer":
                            HelperClass.SetAutoController(true);
                            SavedData.Inst._user_stat.is_auto_control = true;
                            MainGame.Inst._state_game.GetMenuGame().AutoTimerReset();
                            break;


                        case "CONSUME_EXP":
                        case "CONSUME_GRINDER":
                        case "CONSUME_REFINE_KIT":
                        case "CONSUME_SPIRIT":
                        case "ELEMENTAL_WATER":
                        case "ELEMENTAL_WIND":
                        case "ELEMENTAL_FIRE":
                        case "ELEMENTAL_EARTH":

                            // The case labels are the ITEM_TYPE member names, so Enum.Parse maps
                            // the key straight to the enum; for example "CONSUME_EXP" parses to
                            // ITEM_TYPE.CONSUME_EXP, whose data key is "STIGMA_1".
                            ITEM_TYPE item_type = (ITEM_TYPE)Enum.Parse(typeof(ITEM_TYPE), _reward);
                            string item_key = string.Empty;
                            switch (item_type)
                            {
                                case ITEM_TYPE.CONSUME_EXP: item_key = "STIGMA_1"; break;
                                case ITEM_TYPE.CONSUME_GRINDER: item_key = "GRINDER_1"; break;
                                case ITEM_TYPE.CONSUME_REFINE_KIT: item_key = "REFINE_KIT_1"; break;
                                case ITEM_TYPE.CONSUME_SPIRIT: item_key = "SOUL_AMPLIFICATION_1"; break;
                                case ITEM_TYPE.ELEMENTAL_WATER: item_key = "ELEMENTAL_WATER"; break;
                                case ITEM_TYPE.ELEMENTAL_WIND: item_key = "ELEMENTAL_WIND"; break;
                                case ITEM_TYPE.ELEMENTAL_FIRE: item_key = "ELEMENTAL_FIRE"; break;
                                case ITEM_TYPE.ELEMENTAL_EARTH: item_key = "ELEMENTAL_EARTH"; break;
                            }
                            // The data element is looked up only to get the localized item name
                            // for the toast.
                            var data_item = MainGame.Inst.GetScriptableObject("item") as Scriptable_Item;
                            var element = data_item.GetElement(item_key);

                            switch (item_type)
                            {
                                case ITEM_TYPE.CONSUME_SPIRIT:
                                case ITEM_TYPE.CONSUME_EXP:
                                case ITEM_TYPE.CONSUME_GRINDER:
                                case ITEM_TYPE.CONSUME_REFINE_KIT:

                                    // Consumables grant 40 of the item, elemental items 100.
                                    ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_ad_item"), HelperClass.GetText(element.name_key), 40), true);
                                    SavedData.Inst.AddItem(item_type, 40);
                                    break;
                                case ITEM_TYPE.ELEMENTAL_FIRE:
                                case ITEM_TYPE.ELEMENTAL_WIND:
                                case ITEM_TYPE.ELEMENTAL_EARTH:
                                case ITEM_TYPE.ELEMENTAL_WATER:
                                    ToastMessage.Inst.Open(string.Empty, string.Format(HelperClass.GetText("id_text_ad_item"), HelperClass.GetText(element.name_key), 100), true);
                                    SavedData.Inst.AddItem(item_type, 100);
                                    break;

                            }

                            // Saved here before the UI and time changes, and saved again after the
                            // outer switch ends.
                            SavedData.Inst.SaveAll();

                            // Restores normal game speed before the popup and pause screen are
                            // closed below.
                            Time.timeScale = 1.0f;
                            switch (item_type)
                            {
                                case ITEM_TYPE.CONSUME_EXP:
                                    // Consumables add their data key to the in-game consume list
                                    // once; the Contains check keeps repeat rewards from adding
                                    // duplicates.
                                    if (!StaticClass_InGame.CONSUME_ITEM_LIST.Contains("STIGMA_1")) { StaticClass_InGame.CONSUME_ITEM_LIST.Add("STIGMA_1"); }
                                    break;
                                case ITEM_TYPE.CONSUME_GRINDER:
                                    if (!StaticClass_InGame.CONSUME_ITEM_LIST.Contains("GRINDER_1")) { StaticClass_InGame.CONSUME_ITEM_LIST.Add("GRINDER_1"); }
                                    break;
                                case ITEM_TYPE.CONSUME_REFINE_KIT:
                                    if (!StaticClass_InGame.CONSUME_ITEM_LIST.Contains("REFINE_KIT_1")) { StaticClass_InGame.CONSUME_ITEM_LIST.Add("REFINE_KIT_1"); }
                                    break;
                                case ITEM_TYPE.CONSUME_SPIRIT:
                                    if (!StaticClass_InGame.CONSUME_ITEM_LIST.Contains("SOUL_AMPLIFICATION_1")) { StaticClass_InGame.CONSUME_ITEM_LIST.Add("SOUL_AMPLIFICATION_1"); }
                                    break;

                                // 물/불/바람/땅 아이템 효과를 즉시
                                case ITEM_TYPE.ELEMENTAL_WATER:
                                    // Water, wind, fire and earth map in that order to SKILL_1
                                    // through SKILL_4.
                                    MainGame.Inst._state_game.GetMenuGame().Skill_Btn_Active(SKILL_BTN_TYPE.SKILL_1);
                                    break;
                                case ITEM_TYPE.ELEMENTAL_WIND:
                                    MainGame.Inst._state_game.GetMenuGame().Skill_Btn_Active(SKILL_BTN_TYPE.SKILL_2);

                                    break;
                                case ITEM_TYPE.ELEMENTAL_FIRE:
                                    MainGame.Inst._state_game.GetMenuGame().Skill_Btn_Active(SKILL_BTN_TYPE.SKILL_3);
                                    break;
                                case ITEM_TYPE.ELEMENTAL_EARTH:
                                    MainGame.Inst._state_game.GetMenuGame().Skill_Btn_Active(SKILL_BTN_TYPE.SKILL_4);
                                    break;
                            }
                            // After any item grant the consume UI is refreshed, the top popup
                            // removed and the pause screen hidden with a 0.3 value.
                            MainGame.Inst._state_game.GetMenuGame().ConsumeItemRefreshUI();
                            MainGame.Inst.RemovePopup();
                            MainGame.Inst.GetPause().Show(false, 0.3f);
                            break;


                        default: break;
                    }
                    // Runs for every Finished result, including unknown keys and the item branch
                    // that already saved.
                    SavedData.Inst.SaveAll();
                    break;
                }
            case ShowResult.Skipped:
                Debug.Log("The ad was skipped before reaching the end.");
                break;
            case ShowResult.Failed:
                Debug.LogError("The ad failed to be shown.");
                break;
        }
    }
}
