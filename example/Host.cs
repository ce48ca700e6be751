// The example: plays the engine's host part, which can't be had here. It registers the scene
// builders, loads "MainMenu", then takes its arguments as a user's commands, runs a frame after
// each and prints what the screen shows.
using System;
using System.Globalization;
using System.Linq;
using System.Text;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    static readonly string[] MenuKeys = { "Play", "MissionPanl1", "MissionPanl2", "RateUs", "Exit", "Setting", "BackMissionPanel", "Back", "GunPanel", "Levels", "Level1", "Level2", "GamePlayScene" };
    static readonly string[] GameButtons = { "StartGame", "Paused", "Resume", "NextBtn", "Reply", "MainMenu" };

    /// <summary>Seconds of one frame, at the target frame rate (30 when none is set).</summary>
    static float FrameTime => 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);

    public static void Main(string[] args)
    {
        Console.Write(Start());
        foreach (var command in args) Console.Write(Run(command));
    }

    public static string Start()
    {
        Engine.Scenes["MainMenu"] = BuildMenu;
        Engine.Scenes["GamePlay1"] = BuildGame;
        Engine.Load("MainMenu");
        Engine.Said.Clear();
        Engine.Frame(FrameTime);
        return Screen("start", null);
    }

    static T Find<T>() where T : Component => Engine.Objects.Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);

    public static string Run(string command)
    {
        Engine.Said.Clear();
        var parts = command.Split('=', 2);
        bool number = float.TryParse(parts.Length > 1 ? parts[1] : "", NumberStyles.Float, CultureInfo.InvariantCulture, out float value);
        bool wait = number && parts[0] == "wait";
        int frames = wait ? Math.Max(1, (int)Math.Round(value / FrameTime)) : 1;
        int loads = Engine.ScenesLoaded;
        string note = null;
        Engine.Frame(FrameTime, () => note = wait ? null : Take(command, parts, number, value));
        for (int i = 1; i < frames; i++) Engine.Frame(FrameTime);
        // A scene that was loaded shows after its first frame.
        if (Engine.ScenesLoaded != loads) Engine.Frame(FrameTime);
        return Screen(command, note);
    }

    /// <summary>A user's command, taken within a frame as the engine takes input.</summary>
    static string Take(string command, string[] parts, bool number, float value)
    {
        var menu = Find<GamePlayManger>();
        var game = Find<GameManager>();
        if (menu != null && MenuKeys.Contains(command)) menu.ButtonAction(command);
        else if (menu != null && number && parts[0] == "level") menu.SceneLevel1((int)value);
        else if (menu != null && number && parts[0] == "gun") menu.GunSlection((int)value);
        else if (menu != null && number && parts[0] == "volume")
        {
            menu.slider.value = value;
            menu.VolumeController();
        }
        else if (game != null && GameButtons.Contains(command)) game.gameObject.SendMessage(command);
        else if (game != null && command == "shoot") return Shoot();
        else if (game != null && parts[0] == "hit" && parts.Length > 1) return Hit(parts[1]);
        else if (parts[0] == "platform" && Enum.TryParse(parts.Length > 1 ? parts[1] : "", true, out RuntimePlatform platform)) Application.platform = platform;
        else return "unknown command here";
        return null;
    }

    /// <summary>As the kit's bullet would: one bullet hits the first live enemy, and the gun's
    /// recoil shakes the camera.</summary>
    static string Shoot()
    {
        var target = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<HitBody2>()).FirstOrDefault(h => h != null && h.damageManage);
        if (target == null) return "nothing to hit";
        var bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
        bullet.pointShoot = GameObject.Find("AS_ActionCamera").transform.position;
        bullet.Damage = 100;
        bullet.HitForce = 10f;
        bullet.transform.LookAt(target.transform);
        target.OnHit(new RaycastHit { point = target.transform.position }, bullet);
        UnityEngine.Object.Destroy(bullet.gameObject);
        if (ShakeCamera.shakeDuration <= 0 && ShakeCamera.shakercamreInstance)
        {
            ShakeCamera.shakercamreInstance.GetPostin();
            ShakeCamera.shakeDuration = 0.1f;
        }
        return null;
    }

    /// <summary>As the physics would: a collider with that tag enters the player's trigger; the
    /// first live object with the tag, else one made for the contact.</summary>
    static string Hit(string tag)
    {
        var player = GameObject.FindWithTag("Player");
        if (player == null) return "no player to hit";
        var other = GameObject.FindWithTag(tag);
        if (other == null)
        {
            other = new GameObject(tag) { tag = tag };
            other.AddComponent<CapsuleCollider>();
            UnityEngine.Object.Destroy(other);
        }
        player.SendMessage("OnTriggerEnter", other.GetComponent<Collider>());
        return null;
    }

    static string Shown(params GameObject[] objects) => string.Join(" ", objects.Where(o => o != null && o.activeInHierarchy).Select(o => o.name));

    /// <summary>A name once, or with its count when it stands more than once.</summary>
    static string Counted<T>(IGrouping<string, T> group) => group.Key + (group.Count() > 1 ? " x" + group.Count() : "");

    static string Screen(string command, string note)
    {
        var o = new StringBuilder($"> {command}{(note == null ? "" : " (" + note + ")")}\n");
        void Line(string text) => o.Append("  ").Append(text).Append('\n');
        Line($"{Engine.SceneName} | timeScale {Time.timeScale} | sound {(AudioListener.pause ? "paused" : "on")}");
        var menu = Find<GamePlayManger>();
        if (menu != null)
        {
            Line("shown: " + Shown(typeof(GamePlayManger).GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f => (GameObject)f.GetValue(menu)).ToArray()));
            if (menu.slider.gameObject.activeInHierarchy) Line($"volume {menu.volumeAudio.volume:0.00} | label {menu.SliderValue.text}");
        }
        var game = Find<GameManager>();
        if (game != null)
        {
            var health = GameObject.FindWithTag("Slider").GetComponent<Slider>();
            var enemies = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<DamangeManagerEnemy>()).Where(e => e != null).ToList();
            Line($"{game.LevelNum.text} | time {game.ShowTime.text} | health {health.value} | kills {GameManager.EnemysCount}");
            if (enemies.Count > 0) Line("enemies: " + string.Join(", ", enemies.Select(e => $"{e.gameObject.name} {e.Health}")));
            // What Instantiate made, by name, less the player and the enemies listed above.
            var spawned = Engine.Objects.Where(g => g.activeInHierarchy && g.name.EndsWith("(Clone)") && g.tag != "Player" && g.GetComponent<DamangeManagerEnemy>() == null).GroupBy(g => g.name).ToList();
            if (spawned.Count > 0) Line("spawned: " + string.Join(", ", spawned.Select(Counted)));
            Line("shown: " + Shown(new[] { game.PausePanel, game.LevelCompltePanel, game.LevelFalled, game.StartGamePanl, game.PauseBtn, GameObject.Find("CameraOther") }.Concat(game.HideObject).ToArray()));
            if (game.StartGamePanl.activeInHierarchy) Line($"intro: \"{game.StartTextShow.text}\"");
            var camera = GameObject.Find("AS_ActionCamera");
            var player = Engine.Objects.FirstOrDefault(g => g.tag == "Player");
            var input = player?.GetComponent<FPSInputController>().enabled == false ? "mobile" : "desktop";
            Line($"camera {(camera.GetComponent<AS_ActionCamera>().enabled ? "on" : "off")}{(ShakeCamera.shakeDuration > 0 ? " shaking" : "")}"
                + (player == null ? " | no player" : player.activeSelf ? $" | player shown, {input} input" : " | player held"));
        }
        var buttons = Engine.Objects.Where(g => g.activeInHierarchy).Select(g => g.GetComponent<Button>()).Where(b => b != null).ToList();
        // The current tab, level or gun is the button that is not interactable; a locked one is covered.
        if (buttons.Count > 0) Line("buttons: " + string.Join(" ", buttons.Select(b => b.gameObject.name + (b.interactable ? "" : "*") + (GameObject.Find(b.gameObject.name + "Lock") != null ? "(locked)" : ""))));
        foreach (var said in Engine.Said.GroupBy(s => s)) Line(Counted(said));
        return o.ToString();
    }
}
