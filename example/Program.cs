// The start: plays the engine's part for a short session. It launches the scene, finishes a stage,
// claims the free spirit ad, presses lobby, lets frames pass until the delayed return to the main
// menu, quits, and launches again to print what was saved.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		Scene scene = Scene.Launch (1);
		Console.WriteLine ("language: " + MainGame.Inst.text_nation + ", selected hero: " + SavedData.Inst._cur_selected_hero.hero_type);

		// The stage ends: the game records it and shows the result screen with the run's combo.
		MainGame.Inst.Game_Mode = GAME_MODE.STAGE;
		MainGame.Inst.ChangeState (CONSTANT.STATE_GAME);
		SavedData.Inst.ClearStage ();
		Menu_Game_Result_Sucess result = scene.result_sucess;
		result.Show (true, 0.3f);
		result.maxCombo.text = "200";
		result.SetStar (90f);
		foreach (StageStar stage_star in StageStarSaveManager.Inst._stage_stars)
			Console.WriteLine ("map " + stage_star.map + " stage " + stage_star.stage + ": stars " + stage_star.star);
		Console.WriteLine ("box slots: " + string.Join (", ", RandomBoxSlotManager.Inst._slots));

		scene.Press (result.gameObject, "btn_to_free");
		Console.WriteLine ("spirit: " + SavedData.Inst._user_stat.spirit_count);

		scene.Press (result.gameObject, "btn_to_lobby");
		for (int frame = 0; frame < 5; frame++)
			scene.Frame (0.25f);

		scene.Send ("OnApplicationQuit");

		Scene.Launch (1);
		UserStat user = SavedData.Inst._user_stat;
		GameStat game = SavedData.Inst._game_stat;
		Console.WriteLine ("saved: spirit " + user.spirit_count + ", hearts " + user.heart + ", stage index "
			+ game.current_stage_index_n + ", map index " + game.current_map_index_n + ", box slots "
			+ string.Join (", ", RandomBoxSlotManager.Inst._slots));
	}
}
