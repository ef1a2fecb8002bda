using System.Collections.Generic;
using UnityEngine;
using DevelopeCommon;
using GunnerState;

/// <summary>
/// The game's root, on the scene's main object beside UnityAds and the managers: the text
/// language, the mode being played, the game states and the data tables.
/// </summary>
public class MainGame : MonoBehaviour
{
    public static MainGame Inst;

    public TEXT_NATION text_nation;
    public GAME_MODE Game_Mode;

    // Set in the inspector. The UI layer holds the menus, ui_exp and ui_pause.
    public Hero HeroMain;
    public GameObject _ui_root_layer_2;

    public StateGame _state_game;
    public StateMainMenu _state_main_menu;

    /// <summary>
    /// The popup open over the game, set by the screen that opens it; null when none is open.
    /// </summary>
    public Menu _cur_popup;

    object _cur_state;
    readonly Dictionary<string, ScriptableObject> _scriptable_objects = new Dictionary<string, ScriptableObject>();

    void Awake()
    {
        Inst = this;
        _state_game = new StateGame();
        _state_main_menu = new StateMainMenu();
    }

    /// <summary>
    /// The state of that CONSTANT id, or null for an unknown id.
    /// </summary>
    public object GetState(string id)
    {
        if (id == CONSTANT.STATE_GAME)
            return _state_game;
        if (id == CONSTANT.STATE_MAIN_MENU)
            return _state_main_menu;
        return null;
    }

    public void ChangeState(string id)
    {
        _cur_state = GetState(id);
        Debug.Log("MainGame.ChangeState " + id);
    }

    public bool IsSameState(object state)
    {
        return _cur_state == state;
    }

    /// <summary>
    /// The data table of that name, loaded from Resources on the first call and kept.
    /// </summary>
    public ScriptableObject GetScriptableObject(string name)
    {
        ScriptableObject data;
        if (!_scriptable_objects.TryGetValue(name, out data))
        {
            data = Resources.Load<ScriptableObject>(name);
            _scriptable_objects[name] = data;
        }
        return data;
    }

    public void RemovePopup()
    {
        if (_cur_popup != null)
        {
            _cur_popup.Show(false, 0f);
            _cur_popup = null;
        }
    }

    public Menu GetPause()
    {
        return _ui_root_layer_2.transform.Find("ui_pause").GetComponent<Menu>();
    }

    /// <summary>
    /// Called through DelayFunCallScale once a result screen has closed: back to the main menu.
    /// </summary>
    public void Delayed_GameOver(DelayParam param)
    {
        ChangeState(CONSTANT.STATE_MAIN_MENU);
    }
}
