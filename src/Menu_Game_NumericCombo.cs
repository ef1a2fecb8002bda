/// <summary>
/// The combo counts of the run being played: the current combo and the best of the run.
/// </summary>
public class Menu_Game_NumericCombo
{
	public static int combo_count = 0;
	public static int max_combo_count = 0;
}
