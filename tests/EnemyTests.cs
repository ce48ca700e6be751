using System.Linq;
using UnityEngine;
using Xunit;

public class EnemyTests : GameTest
{
    static float FromPlayer(GameObject g) => Vector3.Distance(g.transform.position, Player.transform.position);

    [Fact]
    public void RobotsWakeOnlyOnceAnEnemyIsHurt()
    {
        Play(6);
        var runner = Live("Robot3")[0];
        var start = runner.transform.position;
        Run("wait=4");
        Assert.Empty(Live("HomingBullet(Clone)"));
        Assert.Equal(start, runner.transform.position);
        Run("shoot");
        Assert.Equal(100, DamangeManagerEnemy.CheckEnemyValueLess);
        Run("wait=4");
        Assert.NotEqual(start, runner.transform.position);
        // The still robot's bullet homes in on the player; a contact with an explosive blows it up.
        var homing = Live("HomingBullet(Clone)")[0];
        Assert.True(FromPlayer(homing) < 0.1f);
        homing.SendMessage("OnCollisionEnter", new Collision { gameObject = new GameObject("Barrel") { tag = "OtherObjectExplosn" } });
        Assert.Single(Live("Explosion(Clone)"));
        Assert.Contains("sound BulletSound", Run("wait=0.1"));
        Assert.False(homing.activeSelf);
        // The next robot bullet that reaches the player is counted, takes 5 and is removed.
        Run("wait=3");
        var next = GameObject.FindWithTag("RebotBulet");
        Run("hit=RebotBulet");
        Assert.False(next);
        Assert.Equal(1, TriggerCollder.countValue);
        Assert.Equal(95f, GameObject.FindWithTag("Slider").GetComponent<UnityEngine.UI.Slider>().value);
        // The same level again: its enemies start whole, so the robots idle.
        Run("Reply", "wait=4");
        Assert.Equal(200, DamangeManagerEnemy.CheckEnemyValueLess);
        Assert.Empty(Live("HomingBullet(Clone)"));
    }

    [Fact]
    public void ZombiesShootFromTheirFirePositionsThenChaseAfterTwoRobotBullets()
    {
        Play(2);
        string screen = "";
        for (int i = 0; i < 60 && !screen.Contains("sound EnemyShot"); i++) screen = Run("wait=0.5");
        Run("wait=0.1");
        var bullet = Live("Bullet(Clone)")[0];
        var from = bullet.transform.position;
        Run("wait=0.5");
        Assert.InRange(Vector3.Distance(from, bullet.transform.position), 4.5f, 5.5f);
        bullet.SendMessage("OnTriggerEnter", new GameObject("Wall") { tag = "Building" }.AddComponent<CapsuleCollider>());
        Run("wait=0.1");
        Assert.False(bullet);

        Run("wait=5");
        Assert.True(Live("Zombie(Clone)").Min(FromPlayer) > 6f);
        Run("hit=RebotBulet", "hit=RebotBulet", "wait=8");
        Assert.True(Live("Zombie(Clone)").Min(FromPlayer) <= 5.5f);
        // Within 5 units both shoot: one bullet a shot animation, however many frames its window lasts.
        Run("wait=2");
        Assert.True(Live("Zombie(Clone)").Max(FromPlayer) <= 5f);
        var seen = Live("Bullet(Clone)").ToHashSet();
        int bullets = 0;
        for (int frame = 0; frame < 60; frame++)
        {
            Run("wait=0.01");
            bullets += Live("Bullet(Clone)").Count(seen.Add);
        }
        Assert.Equal(2 * 2, bullets);
    }

    [Fact]
    public void LookingRobotFiresOnSightAndWalkerFiresAfterItsRound()
    {
        Play(9);
        var screen = Run("wait=1");
        Assert.Contains("sound EnemyShot", screen);
        Assert.NotEmpty(Live("Bullet(Clone)"));
        // It goes on firing, one shot each cycle of its looping clip.
        Assert.Contains("sound EnemyShot\n", Run("wait=1"));

        Run("MainMenu");
        Play(8);
        var walker = Live("Robot5")[0];
        var patrol = walker.GetComponent<WaypontTargetPlyr>();
        var last = patrol.WayPoints[2];
        // A fourth waypoint is left out of the round, and the round ends in one shot a second.
        patrol.WayPoints = patrol.WayPoints.Append(Player.transform).ToArray();
        Run("wait=6");
        Assert.True(Vector3.Distance(walker.transform.position, last.position) <= 1f);
        var bullets = Live("RobotBullet(Clone)").Length;
        Assert.NotEqual(0, bullets);
        Run("wait=3");
        Assert.Equal(bullets + 3, Live("RobotBullet(Clone)").Length);
    }
}
