using UnityEngine;

/// <summary>
/// Base of the game's screens. The engine's Awake, Start and Update reach the Do* members, Show
/// opens and closes the screen, and NGUI button presses under it arrive through OnButtonUp.
/// </summary>
public class Menu : MonoBehaviour
{
	void Awake ()
	{
		DoAwake ();
	}

	void Start ()
	{
		DoStart ();
	}

	void Update ()
	{
		DoUpdate ();
	}

	/// <summary>
	/// Shows or hides the screen; DoShow runs each time it is shown. The time is the length of the
	/// screen's transition.
	/// </summary>
	public void Show (bool is_show, float time)
	{
		gameObject.SetActive (is_show);
		if (is_show)
			DoShow ();
	}

	public void OnButtonUp (GameObject go)
	{
		DoOnButtonUp (go);
	}

	protected virtual void DoAwake () { }
	protected virtual void DoStart () { }
	protected virtual void DoUpdate () { }
	protected virtual void DoShow () { }
	protected virtual void DoOnButtonUp (GameObject go) { }
}
