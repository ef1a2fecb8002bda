using UnityEngine;

public class Menu_Hero_Stat_Btn{
	UIButton _btn;
	UISprite _arrow;
	public Menu_Hero_Stat_Btn (Transform _transform) {
		_btn = _transform.GetComponent<UIButton>();
		_arrow = DevelopeCommon.DevCommon.FindHierachyTmByNameEquals(_transform, "arrow").GetComponent<UISprite>();
	}
	/// <summary>
	/// Disabling hides the arrow and stops its tween. Enabling shows the arrow again with the gold
	/// sprite and starts the tween.
	/// </summary>
	public void EnableBtn (bool is_enable) {
		_btn.isEnabled = is_enable;

		if (is_enable) {
			_arrow.enabled = true;
			_arrow.spriteName = "arrow_gold";
			DevelopeCommon.DevCommon.TweenPlay (_arrow.transform, true);
		} else {
			_arrow.enabled = false;
			DevelopeCommon.DevCommon.TweenStop (_arrow.transform);
		}
	}
}
