using System.Text;

/// <summary>
/// The infinite mode's play time in seconds, and the builder its timer text is written with.
/// </summary>
public class Menu_MainMenu_Infinity
{
	public static StringBuilder sb_timer = new StringBuilder ();
	public static float play_time = 0f;
}
