/*
 * Base class for the xUnit test classes: its constructor resets the static game settings and then
 * starts the game, and its helpers send text commands to Host.Run and look objects up in
 * Engine.Objects.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in's state is static: the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts the example afresh, with no saved progress.</summary>
public abstract class GameTest
{
    protected const string Ad = "interstitial ad shown";
    /// <summary>
    /// Enemy count for each level, indexed by level minus one: level 5 reads Targets[4], which is
    /// 2.
    /// </summary>
    protected static readonly int[] Targets = { 1, 2, 3, 4, 2, 3, 3, 1, 2, 3, 4, 1, 2, 3, 4, 1, 2, 2, 4, 6 };

    protected GameTest()
    {
        // Clearing saves before Host.Start makes the menu come up with every level and gun locked.
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1f;
        AudioListener.pause = false;
        Application.platform = RuntimePlatform.LinuxPlayer;
        ShakeCamera.shakeDuration = 0f;
        Host.Start();
    }

    /// <summary>
    /// Each command runs in order and the outputs are joined, so one Contains check covers all of
    /// them.
    /// </summary>
    protected static string Run(params string[] commands) => string.Concat(commands.Select(Host.Run));
    /// <summary>
    /// Levels above 10 are picked from the second mission panel: Play(13) runs MissionPanl2,
    /// level=13 and GamePlayScene.
    /// </summary>
    protected static string Play(int level) => Run(level > 10 ? "MissionPanl2" : "MissionPanl1", "level=" + level, "GamePlayScene");
    protected static bool Shown(GameObject g) => g.activeInHierarchy;
    protected static GamePlayManger Menu => GameObject.Find("MenuManager").GetComponent<GamePlayManger>();
    protected static GameManager Game => GameObject.Find("GameManagr").GetComponent<GameManager>();
    protected static LevelManager Level => GameObject.Find("LevelManager").GetComponent<LevelManager>();
    protected static bool CameraOn => GameObject.Find("AS_ActionCamera").GetComponent<AS_ActionCamera>().enabled;
    protected static GameObject Player => Engine.Objects.Single(g => g.tag == "Player");
    /// <summary>
    /// Objects that have been deactivated, such as a spent bullet, drop out of the result.
    /// </summary>
    protected static GameObject[] Live(string name) => Engine.Objects.Where(g => g.activeInHierarchy && g.name == name).ToArray();
    protected static int Enemies => Engine.Objects.Count(g => g.activeInHierarchy && g.GetComponent<DamangeManagerEnemy>() != null);
}
