/*
 * Drives the result popup of an infinity run. DoAwake looks up labels, the free button, three star
 * sprites and the random box objects by path. DoShow fills the labels from the finished run,
 * grants spirit and saves stats. SetStar turns the combo count into zero to three stars, and
 * ShowStar passes that count to ShowRandomBox, which shows the matching box and, above zero,
 * queues it. DoOnButtonUp routes taps by object name to rewarded ads, the lobby, a paid replay
 * from the start round or a resurrection; the last two clear the shared combo counters.
 */
using UnityEngine;

public class Menu_Game_Result_Infinity : Menu
{
	UILabel _lb_max_stage;
	UILabel _lb_max_combo;
	UILabel _lb_max_playtime;
	UILabel _lb_spirit;

	public GameObject free_heart_btn = null;
	UIButton _btn_free;

	GameObject resultStar1;
	GameObject resultStar2;
	GameObject resultStar3;
	GameObject backlight;
	GameObject bronze_box = null;
	GameObject silver_box = null;
	GameObject gold_box = null;

	/// <summary>
	/// Sets both enabled and the visual state, so the free button is either clickable and drawn
	/// normal or inert and drawn disabled; SetStar re-enables it on each result.
	/// </summary>
	public void BtnActive (bool active) {
		_btn_free.enabled = active;
		if (active) {
			_btn_free.state = UIButtonColor.State.Normal;
		} else {
			_btn_free.state = UIButtonColor.State.Disabled;
		}
	}

	protected override void DoAwake ()
	{
		_lb_max_stage = DevelopeCommon.DevCommon.GetChild(transform, "Text_Box/Round/Count").GetComponent<UILabel>();
		_lb_max_combo = DevelopeCommon.DevCommon.GetChild(transform, "Text_Box/Max_Combo/Count").GetComponent<UILabel>();
		_lb_max_playtime = DevelopeCommon.DevCommon.GetChild(transform, "Text_Box/Max_Playtime/Time").GetComponent<UILabel>();
		_lb_spirit = DevelopeCommon.DevCommon.GetChild(transform, "Text_Box/Spirit/Count").GetComponent<UILabel>();

		free_heart_btn = transform.Find("btn_heart_free").gameObject;
		_btn_free = transform.Find("btn_to_free").GetComponent<UIButton>();

		resultStar1 = transform.Find("content/sprite_start1").gameObject;
		resultStar2 = transform.Find("content/sprite_start2").gameObject;
		resultStar3 = transform.Find("content/sprite_start3").gameObject;
		backlight = transform.Find("content/random_box/backlight").gameObject;
		bronze_box = transform.Find("content/random_box/bronze").gameObject;
		silver_box = transform.Find("content/random_box/silver").gameObject;
		gold_box = transform.Find("content/random_box/gold").gameObject;

	}
	private void Delayed_SetDragAmount (DevelopeCommon.DelayParam obj)
	{
	}
	protected override void DoStart ()
	{
	}
	/// <summary>
	/// Sums stage_score over keys from INFINITY_START_ROUND up to but excluding infinite_index;
	/// start 3 and index 6 add stage_3, stage_4 and stage_5. When the index is not above the start,
	/// the result is 0.
	/// </summary>
	public int AccumulateScore () {
		int score = 0;
		for (int i = StaticClass_InGame.INFINITY_START_ROUND; i < SavedData.Inst._user_stat.infinite_index; i++) {
			string key = string.Format ("stage_{0}", i);
			Scriptable_Stage_Infinite stage_infinite = (Scriptable_Stage_Infinite)MainGame.Inst.GetScriptableObject ("stage_infinite");
			Scriptable_Infinite_Element element = stage_infinite.GetElement (key);
			score += element.stage_score;
		}
		return score;
	}

	/// <summary>
	/// Bands come from star_randombox entries 1 to 3. Each band includes min and excludes max, and
	/// the first match wins, so a combo equal to star1.max goes on to the star2 test. A combo in no
	/// band gives zero stars.
	/// </summary>
	public void SetStar (float time, int combo_count) {
		BtnActive (true);
		Scriptable_Star_randombox star_randombox = (Scriptable_Star_randombox)MainGame.Inst.GetScriptableObject ("star_randombox");
		Scriptable_Star_randombox_Element star1 = star_randombox.GetElement (1);
		Scriptable_Star_randombox_Element star2 = star_randombox.GetElement (2);
		Scriptable_Star_randombox_Element star3 = star_randombox.GetElement (3);

		if (combo_count >= star1.min && combo_count < star1.max) {
			ShowStar (1);
		} else if (combo_count >= star2.min && combo_count < star2.max) {
			ShowStar (2);
		} else if (combo_count >= star3.min && combo_count < star3.max) {
			ShowStar (3);
		} else {ShowStar (0);}
	}
	/// <summary>
	/// Stars are cumulative, so 2 lights the first two sprites. All three are cleared first, so 0
	/// leaves them hidden.
	/// </summary>
	void ShowStar(int star) {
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
	/// <summary>
	/// One box shows, with the backlight. Zero returns after hiding everything, so a starless
	/// result inserts no box.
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
	protected override void DoShow ()
	{
		_lb_max_stage.text = (SavedData.Inst._user_stat.infinite_index+1).ToString ();
		_lb_max_combo.text =  Menu_Game_NumericCombo.max_combo_count.ToString ();
		// The shared StringBuilder is emptied before reuse, and play_time in seconds is split into
		// minutes and zero-padded seconds, so 125.7 gives "2 : 05".
		Menu_MainMenu_Infinity.sb_timer.Length = 0;
		Menu_MainMenu_Infinity.sb_timer.AppendFormat("{0} : {1:00}", (int)(Menu_MainMenu_Infinity.play_time / 60f), (int)(Menu_MainMenu_Infinity.play_time % 60f));
		_lb_max_playtime.text = Menu_MainMenu_Infinity.sb_timer.ToString ();
		// The spirit gained in this run plus the graph bonus for the reached stage is both shown
		// and granted.
		int spirit = StaticClass_InGame.SPIRIT_COUNT - StaticClass_InGame.START_SPIRIT_COUNT;
		spirit += (int)EtcGraphData.Inst.GetSpirit (SavedData.Inst._user_stat.infinite_index);
		_lb_spirit.text = "x " + spirit.ToString ();
		SavedData.Inst.AddItem (ITEM_TYPE.SPIRIT, spirit);
		SavedData.Inst._game_stat.infinity_time = Menu_MainMenu_Infinity.play_time;
		// The best stage only rises, while time and combo are overwritten with this run's values.
		if (SavedData.Inst._user_stat.infinite_index > SavedData.Inst._game_stat.infinity_stage) {
			SavedData.Inst._game_stat.infinity_stage = SavedData.Inst._user_stat.infinite_index;
		}
		SavedData.Inst._game_stat.infinity_combo = Menu_Game_NumericCombo.max_combo_count;
		// Both counters get the same saved spirit_count, so the gain computed above reads zero
		// until the next run adds to SPIRIT_COUNT.
		StaticClass_InGame.SPIRIT_COUNT = StaticClass_InGame.START_SPIRIT_COUNT = SavedData.Inst._user_stat.spirit_count;

		SavedData.Inst.SaveAll ();
		if (SavedData.Inst._user_stat.is_google_login) {
		}
	}

	protected override void DoUpdate ()
	{
	}
	/// <summary>
	/// Static, so it is shared by every instance of this menu. Lobby and replay presses both add to
	/// it. On the third press it goes from 2 to 3, resets to 0 and shows an interstitial.
	/// </summary>
	static int count = 0;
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
			count += 1;
			if (count > 2) {
				count = 0;
				MainGame.Inst.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}
			// Hero movement and targeting are reset and spawning cleared before the popup fades
			// out; the game-over handler follows one second later through DelayFunCallScale.
			MainGame.Inst.HeroMain.Move_Dir = DIR.CENTER;
			MainGame.Inst.HeroMain.SetAutoTargetTm(null);
			MainGame.Inst.HeroMain.SetDir(DIR.RIGHT);
			InfiniteSpawnManager.Inst.Reset ();
			MainGame.Inst.RemovePopup();
			Show (false, 0.3f);
			DevelopeCommon.DelayFunCallScale.Inst.CallBack (MainGame.Inst.Delayed_GameOver, 1f);
		}
		else if (go.name.Equals("btn_to_replay"))
		{
			// Replay costs five hearts. If they cannot be consumed, the method returns before the
			// ad counter or any reset is touched.
			if (!HeartChargeManager.Inst.ConsumHeart (5)) {
				return;
			}
			count += 1;
			if (count > 2) {
				count = 0;
				MainGame.Inst.GetComponent<GoogleMobileAdsDemoScript> ().ShowInterstitial ();
			}
			// Restarts at the stage named by INFINITY_START_ROUND, with the hero at full hp, all
			// monsters recycled and both combo counters cleared.
			InfiniteSpawnManager.Inst.SetStage ("stage_" + StaticClass_InGame.INFINITY_START_ROUND, true);
			StaticClass_InGame.IS_GAME_OVER = false;
			MainGame.Inst.HeroMain._cur_hp = MainGame.Inst.HeroMain._hp;
			MainGame.Inst.HeroMain.ChangeState (HERO_STATE.MOVE);
			MonsterManager.Inst.RecycleAll ();
			MainGame.Inst._state_game.GetMenuGame ().HideLabel ();
			MainGame.Inst._state_game.GetMenuGame ().ResetTimer ();
			Menu_Game_NumericCombo.combo_count = 0;
			Menu_Game_NumericCombo.max_combo_count = 0;
			MainGame.Inst.RemovePopup();
			Show (false, 0.3f);
		}
		else if (go.name.Equals ("btn_to_resurrection"))
		{
			MainGame.Inst._state_game.GetMenuGame().SetSkillBtns ();
			MainGame.Inst.gameObject.GetComponent<UnityAds> ().ShowRewardedAd ("resurrection");
			MainGame.Inst.HeroMain.Move_Dir = DIR.CENTER;
			MainGame.Inst.HeroMain.SetAutoTargetTm(null);
			MainGame.Inst.HeroMain.SetDir(DIR.RIGHT);
			// Moving the start round to the reached index makes a later replay, and
			// AccumulateScore, begin from here instead of the earlier start.
			StaticClass_InGame.INFINITY_START_ROUND = SavedData.Inst._user_stat.infinite_index;
			Menu_Game_NumericCombo.combo_count = 0;
			Menu_Game_NumericCombo.max_combo_count = 0;
			MainGame.Inst.RemovePopup();
			Show (false, 0.3f);
		}
	}
}
