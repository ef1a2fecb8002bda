// Stand-in for the NGUI widget kit: the widgets and the button press that the scripts use, no
// drawing. A press reaches the Menu the button sits under, as NGUI's OnClick message would.
using UnityEngine;

public class UISprite : MonoBehaviour
{
	public string spriteName;
}

public class UILabel : MonoBehaviour
{
	public string text;
}

public class UIButtonColor : MonoBehaviour
{
	public enum State
	{
		Normal,
		Hover,
		Pressed,
		Disabled,
	}

	public State state;
}

public class UIButton : UIButtonColor
{
	public bool isEnabled = true;
	public string normalSprite;

	/// <summary>
	/// While the button is enabled, hands its GameObject to the nearest Menu above it.
	/// </summary>
	public void OnClick ()
	{
		if (!enabled || !isEnabled)
			return;

		for (Transform tm = transform.parent; tm != null; tm = tm.parent) {
			Menu menu = tm.GetComponent<Menu> ();
			if (menu != null) {
				menu.OnButtonUp (gameObject);
				return;
			}
		}
	}
}

public class UITweener : MonoBehaviour
{
	public void Play (bool forward)
	{
		enabled = true;
	}
}
