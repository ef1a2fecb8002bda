// Stand-ins for the game's HUD and lobby screens, which live outside these scripts: each member
// logs its call and keeps the plain value it is handed.
using UnityEngine;

public class Menu_Game : Menu
{
	public SKILL_BTN_TYPE _active_skill_btn;

	public void SetSkillLocks () { Debug.Log ("Menu_Game.SetSkillLocks"); }
	public void HideLabel () { Debug.Log ("Menu_Game.HideLabel"); }
	public void AutoTimerReset () { Debug.Log ("Menu_Game.AutoTimerReset"); }
	public void ConsumeItemRefreshUI () { Debug.Log ("Menu_Game.ConsumeItemRefreshUI"); }
	public void SetSkillBtns () { Debug.Log ("Menu_Game.SetSkillBtns"); }
	public void ResetTimer () { Debug.Log ("Menu_Game.ResetTimer"); }
	public void ConsumeItemRefresh () { Debug.Log ("Menu_Game.ConsumeItemRefresh"); }

	public void Skill_Btn_Active (SKILL_BTN_TYPE type)
	{
		Debug.Log ("Menu_Game.Skill_Btn_Active " + type);
		_active_skill_btn = type;
	}
}

public class Menu_MainMenu : Menu
{
	public void RefreshUI (GAME_EVENT game_event) { Debug.Log ("Menu_MainMenu.RefreshUI " + game_event); }
}

public class Menu_MainMenu_Shop : Menu
{
	public bool[] _btn_active = { true, true, true, true };

	public void BtnActive (int index, bool active)
	{
		Debug.Log ("Menu_MainMenu_Shop.BtnActive " + index + " " + active);
		_btn_active[index] = active;
	}
}

public class Menu_MainMenu_GameStart : Menu
{
	public bool _btn_active = true;

	public void BtnActive (bool active)
	{
		Debug.Log ("Menu_MainMenu_GameStart.BtnActive " + active);
		_btn_active = active;
	}
}

public class Menu_MainMenu_ABC : Menu
{
	public void Challenge_Count_Refresh () { Debug.Log ("Menu_MainMenu_ABC.Challenge_Count_Refresh"); }
}

public class MenuExp : MonoBehaviour
{
	public void RefreshUI () { Debug.Log ("MenuExp.RefreshUI"); }
}
