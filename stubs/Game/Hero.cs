// Stand-in for the game's hero, which lives outside these scripts: each member logs its call and
// keeps the plain value it is handed.
using UnityEngine;

public class Hero : MonoBehaviour
{
	public float _hp;
	public float _cur_hp;
	public DIR Move_Dir;
	public HERO_STATE _state;
	public DIR _dir;
	public Transform _auto_target_tm;
	public bool _is_auto_control;

	public void ChangeState (HERO_STATE state)
	{
		Debug.Log ("Hero.ChangeState " + state);
		_state = state;
	}

	public void SetDir (DIR dir)
	{
		Debug.Log ("Hero.SetDir " + dir);
		_dir = dir;
	}

	public void SetAutoTargetTm (Transform tm)
	{
		Debug.Log ("Hero.SetAutoTargetTm " + (tm == null ? "null" : tm.name));
		_auto_target_tm = tm;
	}

	public void SetAutoControl (bool is_auto)
	{
		Debug.Log ("Hero.SetAutoControl " + is_auto);
		_is_auto_control = is_auto;
	}
}
