// The engine's part, which Unity plays in the game: builds the scene's GameObjects with the names
// the scripts look up, sets the inspector fields, and sends the lifecycle messages.
using System.Collections.Generic;
using DevelopeCommon;
using UnityEngine;

public class Scene
{
	readonly List<GameObject> _objects = new List<GameObject> ();

	public MainGame main_game;
	public SavedData saved_data;
	public GameObject ui_root;
	public Menu_Game_Result_Sucess result_sucess;
	public Menu_Game_Result_Infinity result_infinity;

	public Scene (int saved_data_version)
	{
		GameObject main = Create ("MainGame", null);
		main_game = main.AddComponent<MainGame> ();
		main.AddComponent<UnityAds> ();
		main.AddComponent<GoogleMobileAdsDemoScript> ();
		main.AddComponent<DelayFunCallScale> ();
		main.AddComponent<HeartChargeManager> ();
		main.AddComponent<DailyMission> ();
		main.AddComponent<NewCheckManager> ();
		main.AddComponent<RandomBoxSlotManager> ();
		main.AddComponent<StageStarSaveManager> ();
		main.AddComponent<EtcGraphData> ();
		main.AddComponent<MonsterManager> ();
		main.AddComponent<InfiniteSpawnManager> ();
		main.AddComponent<GimmickEffectManager> ();
		main.AddComponent<ToastMessage> ();

		GameObject saved = Create ("SavedData", null);
		saved_data = saved.AddComponent<SavedData> ();
		saved_data._saved_data_version = saved_data_version;
		saved_data._user_stat = Add<UserStat> (saved, "user_stat");
		saved_data._game_stat = Add<GameStat> (saved, "game_stat");
		saved_data._hero_stat_1 = Add<HeroStat> (saved, "hero_stat_1");
		saved_data._hero_stat_2 = Add<HeroStat> (saved, "hero_stat_2");

		main_game.HeroMain = Add<Hero> (null, "hero");
		main_game.HeroMain._hp = 100f;
		main_game.HeroMain._cur_hp = 100f;

		ui_root = Create ("ui_root_layer_2", null);
		main_game._ui_root_layer_2 = ui_root;
		Add<MenuExp> (ui_root, "ui_exp");
		Add<Menu> (ui_root, "ui_pause");
		Add<Menu_Game> (ui_root, "ui_game");
		Add<Menu_MainMenu> (ui_root, "ui_main_menu");
		Add<Menu_MainMenu_Shop> (ui_root, "ui_shop");
		Add<Menu_MainMenu_GameStart> (ui_root, "ui_game_start");
		Add<Menu_MainMenu_ABC> (ui_root, "ui_abc");

		GameObject sucess = ResultScreen ("ui_result_sucess");
		Add<UILabel> (sucess, "content/label_clear_time");
		Add<UILabel> (sucess, "content/label_nujeok_combo");
		Add<UILabel> (sucess, "content/sprite_reward_spirit/Label");
		Add<UILabel> (sucess, "content/sprite_reward_exp/Label");
		Add<UIButton> (sucess, "btn_to_next_stage");
		result_sucess = sucess.AddComponent<Menu_Game_Result_Sucess> ();

		GameObject infinity = ResultScreen ("ui_result_infinity");
		foreach (string path in new[] { "Text_Box/Round/Count", "Text_Box/Max_Combo/Count", "Text_Box/Max_Playtime/Time", "Text_Box/Spirit/Count" })
			Add<UILabel> (infinity, path);
		Add<UIButton> (infinity, "btn_to_resurrection");
		result_infinity = infinity.AddComponent<Menu_Game_Result_Infinity> ();
	}

	/// <summary>
	/// What the two result screens share: the stars, the random boxes and four buttons.
	/// </summary>
	GameObject ResultScreen (string name)
	{
		GameObject screen = Create (name, ui_root);
		foreach (string path in new[] { "content/sprite_start1", "content/sprite_start2", "content/sprite_start3",
			"content/random_box/backlight", "content/random_box/bronze", "content/random_box/silver", "content/random_box/gold" })
			Add<UISprite> (screen, path);
		foreach (string path in new[] { "btn_heart_free", "btn_to_free", "btn_to_lobby", "btn_to_replay" })
			Add<UIButton> (screen, path);
		return screen;
	}

	GameObject Create (string name, GameObject parent)
	{
		GameObject go = new GameObject (name);
		if (parent != null)
			go.transform.SetParent (parent.transform);
		_objects.Add (go);
		return go;
	}

	/// <summary>
	/// Adds the component on the object at that path under the parent, making the missing steps.
	/// </summary>
	T Add<T> (GameObject parent, string path) where T : Component, new ()
	{
		GameObject go = parent;
		foreach (string step in path.Split ('/')) {
			Transform found = go == null ? null : go.transform.Find (step);
			go = found != null ? found.gameObject : Create (step, go);
		}
		return go.AddComponent<T> ();
	}

	/// <summary>
	/// Sends the lifecycle message to every active object, in the order they were made.
	/// </summary>
	public void Send (string message)
	{
		foreach (GameObject go in _objects)
			if (go.activeSelf)
				go.SendMessage (message);
	}

	/// <summary>
	/// Builds the scene and starts it, as a launch of the game does.
	/// </summary>
	public static Scene Launch (int saved_data_version)
	{
		Scene scene = new Scene (saved_data_version);
		scene.Send ("Awake");
		scene.Send ("Start");
		return scene;
	}

	public void Frame (float delta_time)
	{
		Time.deltaTime = delta_time;
		Send ("Update");
	}

	public void Press (GameObject screen, string button)
	{
		screen.transform.Find (button).GetComponent<UIButton> ().OnClick ();
	}
}
