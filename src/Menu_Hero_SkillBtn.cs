/*
 * Wraps an NGUI skill button and its child sprite named "halo": selecting shows or hides the halo,
 * and the button's sprite can be swapped.
 */
using UnityEngine;

public class Menu_Hero_SkillBtn {
	UISprite _halo;
	UIButton _btn;
	public Menu_Hero_SkillBtn (Transform tm) {
		_btn = tm.GetComponent<UIButton>();
		_halo = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(tm, "halo").GetComponent<UISprite>();
	}
	public void Select (bool is_select) {
		if (is_select) {
			_halo.enabled = true;
		} else {
			_halo.enabled = false;
		}
	}
	public void ChangeNguiButtonSprite (string sprite_name) {
		DevelopeCommon.DevCommon.ChangeNguiButtonSprite (_btn, sprite_name);
	}
}
