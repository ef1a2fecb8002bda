/// <summary>
/// Ids of the game states that MainGame switches between.
/// </summary>
public static class CONSTANT
{
    public const string STATE_MAIN_MENU = "STATE_MAIN_MENU";
    public const string STATE_GAME = "STATE_GAME";
}
