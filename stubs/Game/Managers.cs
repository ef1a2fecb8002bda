// Stand-ins for the game's in-play managers, which live outside these scripts: each member logs
// its call and keeps the plain value it is handed.
using UnityEngine;

public class MonsterManager : MonoBehaviour
{
	public static MonsterManager Inst;

	void Awake ()
	{
		Inst = this;
	}

	public void RecycleAll ()
	{
		Debug.Log ("MonsterManager.RecycleAll");
	}
}

public class InfiniteSpawnManager : MonoBehaviour
{
	public static InfiniteSpawnManager Inst;

	public string _stage_key;

	void Awake ()
	{
		Inst = this;
	}

	public void Reset ()
	{
		Debug.Log ("InfiniteSpawnManager.Reset");
	}

	public void SetStage (string stage_key, bool is_start)
	{
		Debug.Log ("InfiniteSpawnManager.SetStage " + stage_key + " " + is_start);
		_stage_key = stage_key;
	}
}

public class GimmickEffectManager : MonoBehaviour
{
	public static GimmickEffectManager Inst;

	void Awake ()
	{
		Inst = this;
	}

	public void HeroResurrection ()
	{
		Debug.Log ("GimmickEffectManager.HeroResurrection");
	}
}

public class ToastMessage : MonoBehaviour
{
	public static ToastMessage Inst;

	public string _title;
	public string _msg;

	void Awake ()
	{
		Inst = this;
	}

	public void Open (string title, string msg, bool is_auto_close)
	{
		Debug.Log ("Toast: " + title + " " + msg);
		_title = title;
		_msg = msg;
	}
}
