/*
 * Drives the result popup after a cleared stage. DoAwake looks up labels, buttons, star sprites
 * and random box objects by path. SetStar scores the clear from play time and the combo label,
 * ShowStar saves and displays zero to three stars, and ShowRandomBox shows and queues the matching
 * box. Leaving by lobby or next stage advances the shared stage indices and lets MapChange roll
 * over the map or difficulty. Replay keeps the indices and plays the same stage again.
 */
using UnityEngine;

using System;

public class Menu_Game_Result_Sucess : Menu
{
	public UILabel clearTime;
	public UILabel maxCombo;
	public UILabel lb_getSpirit;
	public UILabel getExp;

	public GameObject free_btn = null;

	GameObject resultStar1;
	GameObject resultStar2;
	GameObject resultStar3;
	GameObject backlight;
	GameObject bronze_box = null;
	GameObject silver_box = null;
	GameObject gold_box = null;
	UIButton _btn_free;
	UIButton _btn_next;

	/// <summary>
	/// Toggles the next-stage button the same way BtnActive toggles the free button: enabled with
	/// Normal state, or disabled with Disabled state.
	/// </summary>
	public void Stage_Check (bool active) {
		_btn_next.enabled = active;
		if (active) {
			_btn_next.state = UIButtonColor.State.Normal;
		} else {
			_btn_next.state = UIButtonColor.State.Disabled;
		}
	}

	protected override void DoAwake ()
	{
		clearTime = transform.Find("content/label_clear_time").gameObject.GetComponent<UILabel>();
		maxCombo = transform.Find("content/label_nujeok_combo").gameObject.GetComponent<UILabel>();
		lb_getSpirit = transform.Find("content/sprite_reward_spirit/Label").gameObject.GetComponent<UILabel>();
		getExp = transform.Find("content/sprite_reward_exp/Label").gameObject.GetComponent<UILabel>();

		// Refreshes the exp display on the second UI root layer once, when this popup wakes.
		MainGame.Inst._ui_root_layer_2.transform.Find ("ui_exp").gameObject.GetComponent<MenuExp> ().RefreshUI ();
		free_btn = transform.Find("btn_heart_free").gameObject;
		resultStar1 = transform.Find("content/sprite_start1").gameObject;
		resultStar2 = transform.Find("content/sprite_start2").gameObject;
		resultStar3 = transform.Find("content/sprite_start3").gameObject;
		backlight = transform.Find("content/random_box/backlight").gameObject;
		bronze_box = transform.Find("content/random_box/bronze").gameObject;
		silver_box = transform.Find("content/random_box/silver").gameObject;
		gold_box = transform.Find("content/random_box/gold").gameObject;
		_btn_free = transform.Find("btn_to_free").GetComponent<UIButton> ();
		_btn_next = transform.Find("btn_to_next_stage").GetComponent<UIButton> ();
	}

	public void BtnActive (bool active) {
		_btn_free.enabled = active;
		if (active) {
			_btn_free.state = UIButtonColor.State.Normal;
		} else {
			_btn_free.state = UIButtonColor.State.Disabled;
		}
	}

	/// <summary>
	/// Zero hides everything and returns before InsertRandombox, so only a starred clear adds a box
	/// to the slots.
	/// </summary>
	void ShowRandomBox(int star) {
		backlight.SetActive (false);
		bronze_box.SetActive (false);
		silver_box.SetActive (false);
		gold_box.SetActive (false);
		switch (star) {
		case 1:
			bronze_box.SetActive (true);
			backlight.SetActive (true);
			break;
		case 2:
			silver_box.SetActive (true);
			backlight.SetActive (true);
			break;
		case 3:
			gold_box.SetActive (true);
			backlight.SetActive (true);
			break;
		case 0:
			return;
		}
		InsertRandombox (star);
	}
	void InsertRandombox (int star) {
		SlotBoxKind _slotBoxType = SlotBoxKind.bronze_box;
		switch (star) {
		case 1:
			_slotBoxType = SlotBoxKind.bronze_box;
			break;
		case 2:
			_slotBoxType = SlotBoxKind.silver_box;
			break;
		case 3:
			_slotBoxType = SlotBoxKind.gold_box;
			break;
		}
		RandomBoxSlotManager.Inst.InsertSlotInfo (_slotBoxType);
		NewCheckManager.Inst.IsNewRandomBox = true;
	}


	/// <summary>
	/// totalPoint is play minutes plus the combo in maxCombo divided by 50, so 90 s and a combo of
	/// 25 give 1.5 + 0.5 = 2.0. maxCombo.text must already hold a number, since Convert.ToSingle
	/// throws on other text. As in the bands, min is inclusive, max is exclusive and the first
	/// match wins; a total in no band gives zero stars.
	/// </summary>
	public void SetStar (float time) {
		BtnActive (true);
		Scriptable_Star_randombox star_randombox = (Scriptable_Star_randombox)MainGame.Inst.GetScriptableObject ("star_randombox");
		Scriptable_Star_randombox_Element star1 = star_randombox.GetElement (1);
		Scriptable_Star_randombox_Element star2 = star_randombox.GetElement (2);
		Scriptable_Star_randombox_Element star3 = star_randombox.GetElement (3);
		float playTime = time / 60.0f;
		float point = Convert.ToSingle (maxCombo.text) / 50.0f;
		float totalPoint = playTime + point;

		if (totalPoint >= star1.min && totalPoint < star1.max) {
			ShowStar (1);
		} else if (totalPoint >= star2.min && totalPoint < star2.max) {
			ShowStar (2);
		} else if (totalPoint >= star3.min && totalPoint < star3.max) {
			ShowStar (3);
		} else {ShowStar (0);}
	}
	/// <summary>
	/// The star count, zero included, is saved for the current map and played stage before the
	/// sprites change.
	/// </summary>
	void ShowStar(int star) {
		StageStarSaveManager.Inst.SetStageSaveStar (StaticClass_InGame.MAP_INDEX, StaticClass_InGame.STAGE_INDEX_PLAY, star);
		resultStar1.SetActive (false);
		resultStar2.SetActive (false);
		resultStar3.SetActive (false);
		switch (star) {
		case 1:
			resultStar1.SetActive (true);
			break;
		case 2:
			resultStar1.SetActive (true);
			resultStar2.SetActive (true);
			break;
		case 3:
			resultStar1.SetActive (true);
			resultStar2.SetActive (true);
			resultStar3.SetActive (true);
			break;
		}
		ShowRandomBox (star);
	}
	private void Delayed_SetDragAmount (DevelopeCommon.DelayParam obj)
	{
	}
	protected override void DoStart ()
	{
	}

	protected override void DoUpdate ()
	{
	}
	/// <summary>
	/// Expects the three stage indices to have just been advanced. When PLAY is 101, IN_MAP is 100
	/// and STAGE_INDEX is 600 or 1200, the indices go back to their starts, MAP_INDEX goes to 0 and
	/// difficulty rises by one in both the saved stats and StaticClass_InGame. For example,
	/// 599/100/99 advanced to 600/101/100 triggers this.
	/// </summary>
	void MapChange () {
		if (StaticClass_InGame.STAGE_INDEX_PLAY == 101 && StaticClass_InGame.STAGE_INDEX_IN_MAP == 100) {
			if (StaticClass_InGame.STAGE_INDEX == 600 || StaticClass_InGame.STAGE_INDEX == 1200) {
				StaticClass_InGame.STAGE_INDEX_PLAY = 1;
				StaticClass_InGame.STAGE_INDEX = 0;
				StaticClass_InGame.STAGE_INDEX_IN_MAP = 0;

				SavedData.Inst._game_stat.current_difficulty_index += 1;
				SavedData.Inst._game_stat.ui_map_selected = 0;
				SavedData.Inst._game_stat.ui_difficulty_selected += 1;
				StaticClass_InGame.DIFFICULTY_INDEX += 1;
				StaticClass_InGame.MAP_INDEX = 0;
			}
		}

		// On a nonzero multiple of 100, the next map unlocks for the active difficulty only if the
		// finished map is the furthest one reached there, and that difficulty's stage index
		// restarts. Progress is saved on any multiple of 100, including the 0 left by the reset;
		// other values are not saved here.
		if (StaticClass_InGame.STAGE_INDEX % 100 == 0) {
			if (StaticClass_InGame.STAGE_INDEX != 0) {

				switch (SavedData.Inst._game_stat.current_difficulty_index) {
				case 0:
					if (StaticClass_InGame.MAP_INDEX == SavedData.Inst._game_stat.current_map_index_n) {
						SavedData.Inst._game_stat.current_map_index_n += 1;
						SavedData.Inst._game_stat.current_stage_index_n = 0;
					}
					break;
				case 1:
					if (StaticClass_InGame.MAP_INDEX == SavedData.Inst._game_stat.current_map_index_d) {
						SavedData.Inst._game_stat.current_map_index_d += 1;
						SavedData.Inst._game_stat.current_stage_index_d = 0;
					}
					break;
				case 2:
					if (StaticClass_InGame.MAP_INDEX == SavedData.Inst._game_stat.current_map_index_h) {
						SavedData.Inst._game_stat.current_map_index_h += 1;
						SavedData.Inst._game_stat.current_stage_index_h = 0;
					}
					break;
				}
				SavedData.Inst.SaveAll ();
			} else {
				SavedData.Inst.SaveAll ();
			}
		}
	}
	protected override void DoOnButtonUp (GameObject go)
	{
		if (go.name.Equals("btn_to_free"))
		{
			MainGame.Inst.gameObject.GetComponent<UnityAds> ().ShowRewardedAd ("spirit");
		}
		else if (go.name.Equals("btn_heart_free"))
		{
			MainGame.Inst.gameObject.GetComponent<UnityAds> ().ShowRewardedAd ("heart");
		}
		else if (go.name.Equals("btn_to_lobby"))
		{
			MainGame.Inst.RemovePopup();
			Show(false, 0.3f);

			// Lobby also counts the stage as passed: the indices advance and MapChange runs, then
			// game over follows one second later.
			StaticClass_InGame.STAGE_INDEX_PLAY += 1;
			StaticClass_InGame.STAGE_INDEX += 1;
			StaticClass_InGame.STAGE_INDEX_IN_MAP += 1;
			MapChange ();
			DevelopeCommon.DelayFunCallScale.Inst.CallBack (MainGame.Inst.Delayed_GameOver, 1f);
		}
		else if (go.name.Equals("btn_to_next_stage"))
		{
			// Next stage costs one heart, and without it the tap does nothing. Consumed items are
			// refreshed before the popup closes.
			if (!HeartChargeManager.Inst.ConsumHeart (1)) {
				return;
			}
			MainGame.Inst._state_game.GetMenuGame ().ConsumeItemRefresh ();
			MainGame.Inst.RemovePopup();
			Show(false, 0.3f);
			// STAGE_NORMAL names the stage one past STAGE_INDEX, once MapChange has adjusted the indices.
			StaticClass_InGame.STAGE_INDEX_PLAY += 1;
			StaticClass_InGame.STAGE_INDEX += 1;
			StaticClass_InGame.STAGE_INDEX_IN_MAP += 1;
			MapChange ();
			StaticClass_InGame.STAGE_NORMAL = string.Format ("stage_{0}", StaticClass_InGame.STAGE_INDEX+1);

			MainGame.Inst.Game_Mode = GAME_MODE.STAGE;
			MainGame.Inst.ChangeState(CONSTANT.STATE_GAME);
		}
		else if (go.name.Equals("btn_to_replay"))
		{
			if (!HeartChargeManager.Inst.ConsumHeart (1)) {
				return;
			}
			MainGame.Inst.RemovePopup ();
			Show (false, 0.3f);
			// The indices are not advanced, so STAGE_INDEX+1 names the stage just cleared, and it
			// is played again.
			StaticClass_InGame.STAGE_NORMAL = string.Format ("stage_{0}", StaticClass_InGame.STAGE_INDEX+1);
			MainGame.Inst.Game_Mode = GAME_MODE.STAGE;
			MainGame.Inst.ChangeState (CONSTANT.STATE_GAME);
		}
	}
}
