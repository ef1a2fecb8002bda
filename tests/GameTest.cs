/*
 * Base for the xUnit test classes, which share one process-wide game state. The constructor sends
 * Console output to a StringWriter so that Log can read what the scripts printed. It also empties
 * PlayerPrefs, gives each test its own data folder, and sets the system language, ad result, time
 * scale and StaticClass_InGame values to fixed starting values. xUnit builds a new instance for
 * every test and calls Dispose afterwards, which restores the console and deletes the folder.
 * Button and Shown look up a child of a screen by slash path.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// The scripts share static state (singletons, PlayerPrefs, the in-game statics).
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts with no saved data, a fresh data folder and the in-game statics at rest, and
/// reads what the scripts log.
/// </summary>
public abstract class GameTest : IDisposable
{
    readonly TextWriter _console = Console.Out;
    readonly StringWriter _log = new StringWriter();
    /// <summary>
    /// The Guid makes each test's folder unique, so files written by one test are never read by
    /// another.
    /// </summary>
    readonly string _data_path = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

    protected GameTest()
    {
        Console.SetOut(_log);
        PlayerPrefs.DeleteAll();
        Application.persistentDataPath = _data_path;
        Application.systemLanguage = SystemLanguage.English;
        // A finished ad lets ad-gated actions, such as resurrection, go through.
        Advertisement.showResult = ShowResult.Finished;
        Time.timeScale = 1f;

        StaticClass_InGame.STAGE_INDEX = 0;
        StaticClass_InGame.STAGE_INDEX_IN_MAP = 0;
        // STAGE_INDEX_PLAY counts from 1 while the other indexes count from 0, so in-map 7 pairs
        // with play 8.
        StaticClass_InGame.STAGE_INDEX_PLAY = 1;
        StaticClass_InGame.MAP_INDEX = 0;
        StaticClass_InGame.DIFFICULTY_INDEX = 0;
        StaticClass_InGame.BOSS_STAGE_NUM = 0;
        StaticClass_InGame.INFINITY_START_ROUND = 0;
        StaticClass_InGame.IS_GAME_OVER = false;
        StaticClass_InGame.CONSUME_ITEM_LIST.Clear();
    }

    protected string Log { get { return _log.ToString(); } }

    protected static UserStat User { get { return SavedData.Inst._user_stat; } }
    protected static GameStat Game { get { return SavedData.Inst._game_stat; } }

    protected static UIButton Button(Menu screen, string name)
    {
        return screen.transform.Find(name).GetComponent<UIButton>();
    }

    protected static bool Shown(Menu screen, string path)
    {
        // Reads only this object's own flag, not whether a parent is hidden.
        return screen.transform.Find(path).gameObject.activeSelf;
    }

    public void Dispose()
    {
        Console.SetOut(_console);
        if (Directory.Exists(_data_path))
            Directory.Delete(_data_path, true);
    }
}
