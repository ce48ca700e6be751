// The host's scenes, built in code from plain objects (no art): "MainMenu" and "GamePlay1", with
// every object the scripts find by name or tag, and every field and array they index.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static partial class Host
{
    /// <summary>
    /// Every object made here adds itself to the engine's object list through the GameObject
    /// constructor. With worldPositionStays false, the new object keeps its zero local position, so
    /// it sits at its parent's origin.
    /// </summary>
    static GameObject Make(string name, GameObject parent = null, string tag = "Untagged")
    {
        var go = new GameObject(name) { tag = tag };
        if (parent != null) go.transform.SetParent(parent.transform, false);
        return go;
    }

    /// <summary>
    /// The position is local, so with a parent it is an offset from that parent. The zombie's "Aim"
    /// at (0, 1.5, 0.5) ends up 1.5 units above the zombie.
    /// </summary>
    static GameObject Point(string name, Vector3 position, GameObject parent = null)
    {
        var go = Make(name, parent);
        go.transform.localPosition = position;
        return go;
    }

    static GameObject ButtonObject(string name, GameObject parent)
    {
        var go = Make(name, parent);
        go.AddComponent<Button>();
        return go;
    }

    /// <summary>
    /// Puts a new T on a child object named after the field, then stores it in the script's public
    /// field of that exact name. If no public field has that name, GetField returns null and the
    /// SetValue call throws.
    /// </summary>
    static T Field<T>(object script, string name, GameObject parent) where T : Component, new()
    {
        var c = Make(name, parent).AddComponent<T>();
        script.GetType().GetField(name).SetValue(script, c);
        return c;
    }

    /// <summary>
    /// Numbers run from first to first + count - 1, so Row(12, 9, ...) makes items for 12 through
    /// 20.
    /// </summary>
    static GameObject[] Row(int first, int count, Func<int, GameObject> make) => Enumerable.Range(first, count).Select(make).ToArray();

    static void BuildMenu()
    {
        Make("AdmobVNTISInterstitialObject").AddComponent<AdmobVNTIS_Interstitial>();
        var host = Make("MenuManager");
        host.AddComponent<AudioSource>();
        var m = host.AddComponent<GamePlayManger>();
        // Each public GameObject field of the menu script gets its own root object named after the
        // field. This must run before the reparenting below, which reads those fields, and Host's
        // Screen lists the same fields to report which are active.
        foreach (var f in typeof(GamePlayManger).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(m, Make(f.Name));
        // Moving these under LevelGunPlayPanel means that hiding that panel hides them all through
        // activeInHierarchy, while each keeps its own activeSelf.
        foreach (var panel in new[] { m.LevelButtonsFirst10, m.LevelButtonsSecnd10, m.LevelSlectionPanel, m.GunsPanel, m.SettingPanel,
                     m.FirstTenLockBtn, m.FirstTenUnlockBtn, m.SecondTenLockBtn, m.SecondTenUnlockBtn })
            panel.transform.SetParent(m.LevelGunPlayPanel.transform, false);
        m.Misson2LockSprite.transform.SetParent(m.MissionPanl.transform, false);
        m.Mission2Butn.transform.SetParent(m.MissionPanl.transform, false);
        m.SettingBackBtn.transform.SetParent(m.SettingPanel.transform, false);
        m.LevelGunPlayPanel.AddComponent<Image>();
        m.MissionPanl.SetActive(false);
        m.GunsPanel.SetActive(false);
        // Each tab button is stored in the script's field of the same name, so these strings must
        // match those field names.
        foreach (var tab in new[] { "LevelsButn", "GunsButn", "SettingBtn" })
            Field<Button>(m, tab, m.LevelGunPlayPanel);
        // Levels 1 to 10 sit under the first group and 11 to 20 under the second. The name "Level"
        // + n lets Host's button line find a matching "LevelNLock" object and mark that button
        // locked.
        m.SceneLevel1Btn = Row(1, 20, n => ButtonObject("Level" + n, n <= 10 ? m.LevelButtonsFirst10 : m.LevelButtonsSecnd10));
        m.GunsButon = Row(1, 4, n => ButtonObject("Gun" + n, m.GunsPanel));
        // A level's lock covers its button until UnlockLevelN opens it; levels 1 and 11 have none.
        m.LevelButtonsFirst9Lock = Row(2, 9, n => Make("Level" + n + "Lock", m.FirstTenLockBtn));
        m.LevelButtonsSecnd9Lock = Row(12, 9, n => Make("Level" + n + "Lock", m.SecondTenLockBtn));
        // The "Open" markers mirror the locks, Level2Open to Level10Open and Level12Open to
        // Level20Open, and all of them start hidden.
        m.LevelButtonsFirst9UnLock = Row(2, 9, n => Make("Level" + n + "Open", m.FirstTenUnlockBtn));
        m.LevelButtonsSecnd9UnLock = Row(12, 9, n => Make("Level" + n + "Open", m.SecondTenUnlockBtn));
        foreach (var open in m.LevelButtonsFirst9UnLock.Concat(m.LevelButtonsSecnd9UnLock)) open.SetActive(false);
        // The volume slider starts at full, 1.
        Field<Slider>(m, "slider", m.SettingPanel).value = 1f;
        Field<Text>(m, "SliderValue", m.SettingPanel);
    }

    /// <summary>
    /// The player and every single-Transform point of the level manager stand here, and the spawn
    /// points turn to face it.
    /// </summary>
    static readonly Vector3 Origin = new Vector3(0, 0, 0);

    // Spawn point i of any level: a row 20 units ahead of the player, each facing the player.
    static GameObject SpawnPoint(string name, int i)
    {
        // x = (i - 2.5) * 4 spaces the six points 4 units apart, centred on x = 0: i = 0 gives -10
        // and i = 5 gives 10. LookAt(Origin) then turns each one toward the origin.
        var go = Point(name, new Vector3((i - 2.5f) * 4f, 0, 20));
        go.transform.LookAt(Origin);
        return go;
    }

    static void BuildGame()
    {
        Make("AdmobMIRETRAInterstitialObject").AddComponent<AdmobMIRETRA_Interstitial>();
        var camera = Make("AS_ActionCamera");
        camera.AddComponent<AS_ActionCamera>();
        camera.AddComponent<ShakeCamera>();
        camera.AddComponent<ZoomCameraScript>();
        // Host finds the health bar as the first active object tagged "Slider". The bar starts
        // full, at 100 of 100.
        var health = Make("HealthBar", null, "Slider").AddComponent<Slider>();
        health.maxValue = 100f;
        health.value = 100f;

        var host = Make("GameManagr");
        // A heard sound prints the clip's name, here "sound EnemyShot"; with no clip it would
        // print the object's name instead.
        host.AddComponent<AudioSource>().clip = new AudioClip { name = "EnemyShot" };
        var g = host.AddComponent<GameManager>();
        // As in the menu, each public GameObject field of GameManager gets a root object of its
        // name, and this happens before the lines below read those fields.
        foreach (var f in typeof(GameManager).GetFields().Where(f => f.FieldType == typeof(GameObject)))
            f.SetValue(g, Make(f.Name));
        g.Sliders.AddComponent<Slider>();
        foreach (var panel in new[] { g.PausePanel, g.LevelCompltePanel, g.LevelFalled, g.StartGamePanl }) panel.SetActive(false);
        // ShowTime and LevelNum are root objects, while StartTextShow sits under StartGamePanl and
        // so is hidden along with it.
        Field<Text>(g, "ShowTime", null);
        Field<Text>(g, "LevelNum", null);
        Field<Text>(g, "StartTextShow", g.StartGamePanl);
        // Makes GameplayOption1 to GameplayOption5, which Host's shown line lists after the
        // panels.
        g.HideObject = Row(1, 5, n => Make("GameplayOption" + n));
        g.strings = new[] { "Mission 1: the city is overrun. Find the enemy and take the shot." };
        g.SecndString = new[] { "Mission 2: the robots have landed. Bring them down." };

        var l = Make("LevelManager").AddComponent<LevelManager>();
        // Player is set first so that the loop below, which fills only fields that are still null,
        // leaves it alone.
        l.Player = PlayerPrefab();
        // Each public field that is still null is filled by its type. A Transform gets a point at
        // the origin, a Transform[] gets six spawn points named after the field plus 0 to 5, and a
        // GameObject gets an empty root object. Fields of other types stay null unless they are
        // set below.
        foreach (var f in typeof(LevelManager).GetFields().Where(f => f.GetValue(l) == null))
        {
            if (f.FieldType == typeof(Transform)) f.SetValue(l, Point(f.Name, Origin).transform);
            if (f.FieldType == typeof(Transform[])) f.SetValue(l, Enumerable.Range(0, 6).Select(i => SpawnPoint(f.Name + i, i).transform).ToArray());
            if (f.FieldType == typeof(GameObject)) f.SetValue(l, Make(f.Name));
        }
        // This sensor gets two scripts and starts hidden.
        l.Level18ActiveSensr.AddComponent<OntriggerZombiAttack>();
        l.Level18ActiveSensr.AddComponent<FollowPlayerEnemy>();
        l.Level18ActiveSensr.SetActive(false);
        // Four points 10 units apart, at x 0, 10, 20 and 30, each 5 up and 40 ahead.
        l.NeonAssetPoint = Row(0, 4, i => Point("NeonAssetPoint" + i, new Vector3(i * 10f, 5, 40)));
        l.NeonEnvirmentAsset = Row(0, 3, i => Engine.Prefab("NeonSign" + i));
        // Tags are compared as exact strings, so each human is found by "Humane" exactly as
        // written.
        l.Humans = Row(1, 4, n => { var h = Engine.Prefab("Human" + n); h.tag = "Humane"; return h; });

        // The player-side bullet and the robot bullet differ by name and tag, and Host's hit
        // command looks objects up by such a tag.
        var bullet = Bullet("Bullet", "Bullet");
        var robotBullet = Bullet("RobotBullet", "RebotBulet");
        var flash = Engine.Prefab("MuzzleFlash");
        // The homing bullet shares the robot bullet's tag. Its OtherObjectHit holds the explosion
        // prefab and the clip named "BulletSound".
        var homing = Engine.Prefab("HomingBullet");
        homing.tag = "RebotBulet";
        homing.AddComponent<CapsuleCollider>();
        homing.AddComponent<AudioSource>();
        var hit = homing.AddComponent<OtherObjectHit>();
        hit.ExplosionPrefab = Engine.Prefab("Explosion");
        hit.BulletSound = new AudioClip { name = "BulletSound" };

        // Two targets, 3 units either side of the centre line and 8 units ahead.
        var firePositions = new[] { Point("FirePosition1", new Vector3(-3, 0, 8)).transform, Point("FirePosition2", new Vector3(3, 0, 8)).transform };
        var zombie = Enemy(Engine.Prefab("Zombie"));
        var aim = Point("Aim", new Vector3(0, 1.5f, 0.5f), zombie);
        var run = zombie.AddComponent<EnemyRunAttack>();
        run.TargetFirePosition = firePositions;
        // The chained assignment makes the one Aim object both the bullet spawn and the particle
        // point.
        run.BulletSpawn = run.ParticaleEfetPoint = aim;
        run.GetRotation = aim.transform;
        run.BulletPrefab = bullet;
        run.BulletEffect = flash;
        run.EnemyDistanceValue = 40f;
        l.Zombie = new[] { zombie };

        // The robot groups that a level switches on; with its spawns they make the level's target.
        var robots = 0;
        GameObject Robot<T>(GameObject group) where T : MonoBehaviour, new()
        {
            // The pre-increment numbers the first robot 1. x = robots % 6 * 4 - 10 cycles through
            // six lanes: robot 1 gives -6, robot 4 gives 6 and robot 6 gives -10. The position is
            // local to the group, 30 units ahead.
            var r = Enemy(Point("Robot" + ++robots, new Vector3(robots % 6 * 4f - 10f, 0, 30), group));
            r.AddComponent<Rigidbody>();
            var muzzle = Point("Muzzle", new Vector3(0, 1, 1), r);
            // The switch matches the component's runtime type, so only these four kinds get their
            // fields set; any other T is added bare.
            switch (r.AddComponent<T>())
            {
                case RebotAIStill still:
                    still.BulletSpawnPnt = muzzle.transform;
                    still.BulletObjt = homing;
                    break;
                case RunFireRebot runner:
                    // The run target keeps the robot's world x and lies at z 18. A robot at z 30
                    // in a group at the origin therefore runs 12 units straight toward the player.
                    runner.TargetPnt = Point("RunTo" + robots, new Vector3(r.transform.position.x, 0, 18));
                    runner.EnemyBullet = robotBullet;
                    runner.BulletPoint = muzzle;
                    runner.speed = 7f;
                    break;
                case WaypontTargetPlyr walker:
                    // Three waypoints step toward the player: (-5, 0, 22), (0, 0, 19) and (5, 0,
                    // 16). Robot 5 gets WayPoint50 to WayPoint52.
                    walker.WayPoints = Row(0, 3, i => Point("WayPoint" + robots + i, new Vector3(i * 5f - 5f, 0, 22 - i * 3f))).Select(p => p.transform).ToArray();
                    walker.minmDistance = 1f;
                    walker.speed = 10f;
                    walker.Bullet = robotBullet;
                    walker.BulletInstantiPont = muzzle;
                    break;
                case LookAttack looker:
                    looker.PlayerDistance = 40f;
                    // One muzzle object serves as the spawn point, the particle point and the
                    // rotation point.
                    looker.BulletSpawn = looker.ParticaleEfetPoint = looker.GetRotationPoint = muzzle;
                    looker.BulletPrefab = bullet;
                    looker.BulletEffect = flash;
                    break;
            }
            return r;
        }
        // Eighteen robots in all, Robot1 to Robot18. Levels 15 and 17 and Level5Rebot get one
        // each, level 16 and Level6Rebot get two each, Level7Rebot gets three, and Level8Rebot and
        // RebotLevel12 get four each.
        Robot<RebotAIStill>(l.RebotLevel15obj);
        Robot<RebotAIStill>(l.RebotLevel16obj);
        Robot<RunFireRebot>(l.RebotLevel16obj);
        Robot<RunFireRebot>(l.RebotLevel17obj);
        Robot<WaypontTargetPlyr>(l.Level5Rebot);
        Robot<LookAttack>(l.Level6Rebot);
        Robot<RebotAIStill>(l.Level6Rebot);
        Robot<RebotAIStill>(l.Level7Rebot);
        Robot<RunFireRebot>(l.Level7Rebot);
        Robot<WaypontTargetPlyr>(l.Level7Rebot);
        foreach (var group in new[] { l.Level8Rebot, l.RebotLevel12 })
        {
            Robot<LookAttack>(group);
            Robot<RebotAIStill>(group);
            Robot<RunFireRebot>(group);
            Robot<WaypontTargetPlyr>(group);
        }
        // The groups are hidden only after their robots are built. Hiding a group makes its robots
        // inactive in the hierarchy, while each robot's own activeSelf stays true.
        foreach (var group in new[] { l.Level5Rebot, l.Level6Rebot, l.Level7Rebot, l.Level8Rebot, l.RebotLevel12, l.RebotLevel15obj, l.RebotLevel16obj, l.RebotLevel17obj })
            group.SetActive(false);
    }

    static GameObject PlayerPrefab()
    {
        var p = Engine.Prefab("Player");
        p.tag = "Player";
        p.AddComponent<CapsuleCollider>();
        p.AddComponent<PlayerHit>();
        p.AddComponent<TriggerCollder>();
        // The player carries both the desktop and the mobile input scripts. Host reports mobile
        // input when FPSInputController is disabled.
        p.AddComponent<FPSInputController>();
        p.AddComponent<FPSInputControllerMobile>();
        p.AddComponent<InputSlectionDevice>();
        // The Body child is tagged "EnemyTag", and the Head, 1.7 units up, is tagged "Cube";
        // lookups by tag compare these exact strings.
        Make("Body", p, "EnemyTag");
        Point("Head", new Vector3(0, 1.7f, 0), p).tag = "Cube";
        return p;
    }

    /// <summary>
    /// Each enemy gets the "Enemys" tag, an Animation, a DamangeManagerEnemy starting at 200 health
    /// and a HitBody2. The same object is returned so that calls can chain.
    /// </summary>
    static GameObject Enemy(GameObject e)
    {
        e.tag = "Enemys";
        e.AddComponent<Animation>();
        e.AddComponent<DamangeManagerEnemy>();
        e.AddComponent<HitBody2>();
        return e;
    }

    static GameObject Bullet(string name, string tag)
    {
        var b = Engine.Prefab(name);
        b.tag = tag;
        b.AddComponent<CapsuleCollider>();
        // The bullet's BulletObject points at its own prefab object.
        b.AddComponent<EnemyBullet>().BulletObject = b;
        return b;
    }
}
