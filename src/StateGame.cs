using UnityEngine;

namespace GunnerState
{
    /// <summary>
    /// The in-play state. Each getter answers that screen under MainGame's UI layer, shown or not,
    /// or null when the scene has none.
    /// </summary>
    public class StateGame
    {
        public Menu_Game GetMenuGame()
        {
            return MainGame.Inst._ui_root_layer_2.transform.GetComponentInChildren<Menu_Game>(true);
        }

        public Menu_Game_Result_Sucess GetResultSucess()
        {
            return MainGame.Inst._ui_root_layer_2.transform.GetComponentInChildren<Menu_Game_Result_Sucess>(true);
        }

        public Menu_Game_Result_Infinity GetInfinityResult()
        {
            return MainGame.Inst._ui_root_layer_2.transform.GetComponentInChildren<Menu_Game_Result_Infinity>(true);
        }
    }
}
