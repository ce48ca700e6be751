/*
 * Tests of the gameplay scene. They cover per-level setup, the intro, time-outs, wins and unlocks,
 * player damage, pause, leaving a level, camera shake and platform input. Each test drives the
 * game with Run and Play commands, then reads GameManager, LevelManager, PlayerPrefs and the
 * printed output.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests : GameTest
{
    /// <summary>
    /// Each level's time in seconds, indexed by level minus one; the clock read straight after Play
    /// is one second lower.
    /// </summary>
    static readonly int[] Seconds = { 100, 150, 250, 300, 900, 900, 600, 400, 500, 600, 700, 800, 900, 900, 900, 900, 900, 900, 900, 900 };

    [Fact]
    public void EachLevelSetsItsTimeAndPlacesItsEnemies()
    {
        for (int level = 1; level <= 20; level++)
        {
            // Restarting inside the loop lets each level load fresh rather than from the previous
            // level's scene; saves are not cleared here.
            Host.Start();
            Play(level);
            int time = Seconds[level - 1] - 1;
            Assert.Equal("Level:" + level, Game.LevelNum.text);
            // For level 3, time is 250 - 1 = 249, and 249 / 60 = 4 with 249 % 60 = 9, so the clock
            // reads "04:09:96".
            Assert.Equal($"{time / 60:00}:{time % 60:00}:96", Game.ShowTime.text);
            Assert.Equal(Targets[level - 1], Enemies);
            Assert.Equal(3, Engine.Objects.Count(g => g.name.StartsWith("NeonSign")));
            // Only level 16, with 2, and level 17, with 4, have Human objects.
            Assert.Equal(level == 16 ? 2 : level == 17 ? 4 : 0, Game.Human.Length);
            Assert.Equal(level >= 18, Shown(Level.Level18ActiveSensr));
            Assert.Equal(level == 6 || (level >= 8 && level <= 11), Shown(Level.PlaneEnviroment));
            // On level 1 the player stays off until StartGame, as the intro test shows.
            Assert.Equal(level != 1, Player.activeSelf);
            if (level != 13) continue;
            // Each zombie takes its own point's rotation.
            var points = Level.ZombiLevel10;
            var zombies = Live("Zombie(Clone)");
            // The two points must differ, or the per-zombie checks below would pass even if both
            // zombies took the same rotation.
            Assert.NotEqual(points[0].eulerAngles, points[1].eulerAngles);
            Assert.Equal(points[0].eulerAngles, zombies[0].transform.eulerAngles);
            Assert.Equal(points[1].eulerAngles, zombies[1].transform.eulerAngles);
        }
    }

    [Fact]
    public void IntroTypesTheMissionTextUntilStartGame()
    {
        Play(1);
        // Until StartGame, level 1 shows the start panel through the other camera, with the action
        // camera and the player off.
        Assert.True(Shown(Game.StartGamePanl) && Shown(Level.CameraOther));
        Assert.False(CameraOn || Player.activeSelf);
        Run("wait=1");
        // After one second only part of the first mission string has been typed, between 10 and 20
        // characters.
        Assert.InRange(Game.StartTextShow.text.Length, 10, 20);
        Assert.StartsWith(Game.StartTextShow.text, Game.strings[0]);
        Run("StartGame");
        Assert.False(Shown(Game.StartGamePanl) || Shown(Level.CameraOther));
        Assert.True(CameraOn && Player.activeSelf);
        // Starting level 1 records 2 under FirstMissionPanel.
        Assert.Equal(2, PlayerPrefs.GetInt("FirstMissionPanel"));

        Run("MainMenu");
        Play(11);
        // Level 11 also opens with the intro, but its player is already active and its text comes
        // from SecndString.
        Assert.True(Shown(Game.StartGamePanl) && Player.activeSelf);
        Assert.False(CameraOn);
        Run("wait=1");
        Assert.StartsWith(Game.StartTextShow.text, Game.SecndString[0]);
        Run("StartGame");
        Assert.False(Shown(Game.StartGamePanl));
        Assert.True(CameraOn);
    }

    [Fact]
    public void TimeOutFailsTheLevelWithOneAd()
    {
        Play(2);
        Run("wait=60");
        // Level 2 has 150 seconds, so after 60 more the clock reads 149 - 60 = 89 s, which is
        // "01:29:".
        Assert.StartsWith("01:29:", Game.ShowTime.text);
        // 91 more seconds passes the level's 150-second limit, so the level fails.
        var screen = Run("wait=91");
        Assert.True(Shown(Game.LevelFalled));
        Assert.Equal(0f, Time.timeScale);
        Assert.Contains("shown: LevelFalled", screen);
        Assert.Contains(Ad + "\n", screen);
        // The ad is shown once per fail, not again on later frames.
        Assert.DoesNotContain(Ad, Run("wait=2"));
    }

    [Fact]
    public void KillingEveryLevelsTargetWinsItAndUnlocksTheNext()
    {
        for (int level = 1; level <= 20; level++)
        {
            if (level > 1) Run("MainMenu");
            Play(level);
            if (level == 1 || level == 11) Run("StartGame");
            // At most 20 shots, stopping as soon as no enemy is active; no level has more than 6
            // targets.
            for (int shot = 0; shot < 20 && Enemies > 0; shot++) Run("shoot");
            Assert.Equal(Targets[level - 1], GameManager.EnemysCount);
            Assert.False(Shown(Game.LevelCompltePanel));
            // The complete panel and its ad come only after a delay, which the 1.2-second wait
            // covers.
            Assert.Contains(Ad, Run("wait=1.2"));
            Assert.True(Shown(Game.LevelCompltePanel));
            Assert.Equal(0f, Time.timeScale);
            // Winning level N saves N+1 under UnlockLevel(N+1): winning level 4 sets UnlockLevel5
            // to 5.
            if (level < 20) Assert.Equal(level + 1, PlayerPrefs.GetInt("UnlockLevel" + (level + 1)));
            // Mission2Unlock becomes "true" from the level 10 win onward.
            Assert.Equal(level >= 10, PlayerPrefs.GetString("Mission2Unlock") == "true");
        }
        // There is no level 21: it has no time, so it fails at once.
        Run("NextBtn");
        Assert.Equal("Level:21", Game.LevelNum.text);
        Assert.True(Shown(Game.LevelFalled));
    }

    [Fact]
    public void AnEnemyKilledTwiceInOneFrameCountsOnce()
    {
        Play(2);
        var body = Live("Zombie(Clone)")[0].GetComponent<HitBody2>();
        var bullet = new GameObject("Bullet").AddComponent<AS_Bullet>();
        // 150 damage leaves the zombie at 50 health, so the next hit kills it.
        bullet.Damage = 150;
        body.OnHit(default, bullet);
        Assert.Equal(50, body.damageManage.Health);
        Assert.Equal(50, DamangeManagerEnemy.CheckEnemyValueLess);
        body.OnHit(default, bullet);
        body.OnHit(default, bullet);
        // The third hit lands on a zombie that is already dead in the same frame and must not
        // raise the kill count to 2.
        Assert.Equal(1, GameManager.EnemysCount);
        Run("wait=0.1");
        // Level 2 has 2 targets, so one zombie remains once the dead one is removed.
        Assert.Equal(1, Enemies);
    }

    [Fact]
    public void PauseFreezesTheGameWithOneAdAndResumeGoesOn()
    {
        Play(2);
        Assert.Contains(Ad, Run("Paused"));
        Assert.True(Shown(Game.PausePanel));
        // Pausing turns off the action camera and the HideObject items.
        Assert.False(CameraOn || Shown(Game.HideObject[0]));
        var time = Game.ShowTime.text;
        Run("wait=2");
        // While paused the clock does not move.
        Assert.Equal(time, Game.ShowTime.text);
        Run("Resume", "wait=1");
        Assert.False(Shown(Game.PausePanel));
        Assert.True(CameraOn && Shown(Game.PauseBtn) && Shown(Game.HideObject[0]));
        Assert.NotEqual(time, Game.ShowTime.text);
        // Only the first pause of a level shows an ad.
        Assert.DoesNotContain(Ad, Run("Paused"));
    }

    [Fact]
    public void NextReplyAndMainMenuLeaveTheLevel()
    {
        Play(2);
        // Four shots clear level 2's two zombies; after the 1.2-second wait for the complete
        // panel, NextBtn loads level 3.
        Run("shoot", "shoot", "shoot", "shoot", "wait=1.2", "NextBtn");
        Assert.Equal("Level:3", Game.LevelNum.text);
        Assert.Equal(0, GameManager.EnemysCount);
        Assert.Equal(3, Enemies);
        // Reply restores the level's enemies and resets the kill count, even after two of them
        // were shot.
        Run("shoot", "shoot", "Reply");
        Assert.Equal("Level:3", Game.LevelNum.text);
        Assert.Equal(0, GameManager.EnemysCount);
        Assert.Equal(3, Enemies);
        Run("Paused", "MainMenu");
        Assert.Equal("MainMenu", Engine.SceneName);
        Play(2);
        var time = Game.ShowTime.text;
        Run("wait=1");
        Assert.NotEqual(time, Game.ShowTime.text);
        // After a fail, the level is played again from the start, not frozen.
        Run("hit=Enemys", "hit=Enemys", "hit=Enemys", "hit=Enemys", "Reply", "wait=1");
        Assert.False(Shown(Game.LevelFalled));
        Assert.StartsWith("02:28:", Game.ShowTime.text);
    }

    [Fact]
    public void HitsTakeThePlayersHealthAndNoneLeftFailsTheLevel()
    {
        Play(1);
        var health = GameObject.FindWithTag("Slider").GetComponent<Slider>();
        Run("StartGame", "hit=Enemys");
        // An Enemys hit takes 25: 100 - 25 = 75.
        Assert.Equal(75f, health.value);
        Run("hit=Bullet");
        // A Bullet hit takes 15: 75 - 15 = 60.
        Assert.Equal(60f, health.value);
        Run("hit=RebotBulet", "hit=Building");
        // A RebotBulet hit takes 5 and is counted in TriggerCollder.countValue; a Building hit
        // takes nothing.
        Assert.Equal(55f, health.value);
        Assert.Equal(1, TriggerCollder.countValue);
        Run("hit=Enemys", "hit=Enemys");
        // Two more Enemys hits leave 55 - 50 = 5, which is not yet a fail.
        Assert.False(Shown(Game.LevelFalled));
        Assert.Contains(Ad, Run("hit=Bullet"));
        // 5 - 15 would be negative, but the Slider clamps its value to minValue, 0.
        Assert.Equal(0f, health.value);
        Assert.True(Shown(Game.LevelFalled));
        Assert.Equal(0f, Time.timeScale);
    }

    [Fact]
    public void ShotShakesTheCameraThenPutsItBack()
    {
        Play(2);
        var camera = GameObject.Find("AS_ActionCamera").transform;
        var start = camera.localPosition;
        Run("shoot");
        Assert.NotEqual(start, camera.localPosition);
        Run("wait=1");
        Assert.Equal(start, camera.localPosition);
        // When the shake ends, the camera's local position goes back to the start and
        // shakeDuration drops to 0.
        Assert.Equal(0f, ShakeCamera.shakeDuration);
    }

    [Fact]
    public void InputFollowsThePlatform()
    {
        Play(2);
        // The constructor sets LinuxPlayer, so the desktop controller is the one enabled.
        Assert.True(Player.GetComponent<FPSInputController>().enabled);
        Assert.False(Player.GetComponent<FPSInputControllerMobile>().enabled);
        // The platform command changes Application.platform, and the next level load picks the
        // mobile controller.
        Run("MainMenu", "platform=Android");
        Play(2);
        Assert.False(Player.GetComponent<FPSInputController>().enabled);
        Assert.True(Player.GetComponent<FPSInputControllerMobile>().enabled);
    }
}
