using System.Collections.Generic;

/// <summary>
/// State of the stage or infinite run being played, shared by the in-game scripts. STAGE_INDEX is
/// the overall stage (0-based), STAGE_INDEX_IN_MAP the stage within its map (0-based) and
/// STAGE_INDEX_PLAY the stage within its map as shown (1-based).
/// </summary>
public static class StaticClass_InGame
{
    public static int STAGE_INDEX = 0;
    public static int STAGE_INDEX_IN_MAP = 0;
    public static int STAGE_INDEX_PLAY = 1;
    public static int MAP_INDEX = 0;
    public static int DIFFICULTY_INDEX = 0;
    public static string STAGE_NORMAL = "stage_1";

    public static int BOSS_STAGE_NUM = 0;

    public static int INFINITY_START_ROUND = 0;
    public static int SPIRIT_COUNT = 0;
    public static int START_SPIRIT_COUNT = 0;

    public static bool IS_GAME_OVER = false;

    /// <summary>
    /// Keys of the consumable items to use in the current run.
    /// </summary>
    public static List<string> CONSUME_ITEM_LIST = new List<string>();
}
