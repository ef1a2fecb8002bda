using UnityEngine;

namespace GunnerState
{
    /// <summary>
    /// The lobby state. Each getter answers that screen under MainGame's UI layer, shown or not, or
    /// null when the scene has none.
    /// </summary>
    public class StateMainMenu
    {
        public Menu_MainMenu GetMainMenu()
        {
            return MainGame.Inst._ui_root_layer_2.transform.GetComponentInChildren<Menu_MainMenu>(true);
        }

        public Menu_MainMenu_Shop GetShop()
        {
            return MainGame.Inst._ui_root_layer_2.transform.GetComponentInChildren<Menu_MainMenu_Shop>(true);
        }

        public Menu_MainMenu_GameStart GetGameStart()
        {
            return MainGame.Inst._ui_root_layer_2.transform.GetComponentInChildren<Menu_MainMenu_GameStart>(true);
        }

        public Menu_MainMenu_ABC GetABC()
        {
            return MainGame.Inst._ui_root_layer_2.transform.GetComponentInChildren<Menu_MainMenu_ABC>(true);
        }
    }
}
