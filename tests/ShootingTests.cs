/*
 * Runs the game scene into its shooting zones and checks the camera's turn to a side view and
 * back, the runner's Mirror and Shooting flags, the target positions, enemy activation, arrows and
 * the gems they earn, and the enemy animation triggers. It also checks the axe, which either kills
 * the runner or is removed when it hits anything else. Most checks follow a fixed wait from the
 * start, since the zones and enemies lie at set points along the track.
 */
using UnityEngine;
using Xunit;

public class ShootingTests
{
    [Fact]
    public void RightZoneEnablesItsEnemyAndTurnsToTheSideViewUntilItsExit()
    {
        Play.Game();
        GameObject enemy = Play.Find("Enemy");
        Transform camera = Camera.main.transform;
        // Enemy stays inactive until the runner reaches the right zone, which it has done by 5.2
        // seconds.
        Assert.False(enemy.activeSelf);
        Example.Do("wait 5.2");
        Animator animator = Play.Runner.GetComponent<Animator>();
        Assert.True(enemy.activeSelf);
        Assert.Equal(90, camera.eulerAngles.y);
        Assert.Equal(0, camera.position.x);
        // In the side view the camera sits 0.8 to 1 ahead of the runner along z.
        Assert.InRange(camera.position.z - Play.Runner.transform.position.z, 0.8f, 1);
        Assert.True(animator.GetBool("Mirror"));
        Assert.True(animator.GetBool("Shooting"));
        Assert.Equal(1.1f, Play.Find("Target").transform.position.x);

        Example.Do("wait 4.5");
        // The printed forms round to two decimals, so the camera's x and y must print as 3.62 and
        // 2.82 and its angles as (15.26, 0, 0) once the zone is left.
        Assert.Equal(new Vector3(3.615623f, 2.824371f, 0).ToString(), new Vector3(camera.position.x, camera.position.y, 0).ToString());
        Assert.Equal(new Vector3(15.26f, 0, 0).ToString(), camera.eulerAngles.ToString());
        Assert.False(animator.GetBool("Shooting"));
    }

    [Fact]
    public void LeftZoneTurnsTheCameraLeftMovesTheTargetsAndCountsTowardTheRightZonesEnemy()
    {
        Play.Game();
        Example.Do("wait 1");
        foreach (var (tag, z) in new[] { ("ShootLeftTrigger_EnterMode", 15f), ("ShootLeftTrigger_ExitMode", 30f) })
        {
            var zone = new GameObject(tag) { tag = tag };
            // These zones stand in the middle lane, at x 3.6, 15 and 30 ahead of the start.
            zone.transform.position = new Vector3(3.6f, 0.1f, z);
            zone.AddComponent<Collider>().isTrigger = true;
        }
        Example.Do("wait 1");
        Transform camera = Camera.main.transform;
        Assert.Equal(-90, camera.eulerAngles.y);
        // The left view mirrors the right one: the angle is -90 rather than 90, the camera is at x
        // 7.41 rather than 0, Mirror is off, and both targets are at x 5.3.
        Assert.Equal(7.41f, camera.position.x);
        Assert.InRange(camera.position.z - Play.Runner.transform.position.z, 0.8f, 1);
        Assert.False(Play.Runner.GetComponent<Animator>().GetBool("Mirror"));
        Assert.Equal(5.3f, Play.Find("Target").transform.position.x);
        Assert.Equal(5.3f, Play.Find("Target2").transform.position.x);

        Example.Do("wait 1.5");
        Assert.Equal(15.26f, camera.eulerAngles.x);
        Assert.Equal(1.1f, Play.Find("Target").transform.position.x);
        Example.Do("wait 2.5");
        // At 6 seconds Enemy is still inactive, while in the first test it was active by 5.2
        // seconds.
        Assert.False(Play.Find("Enemy").activeSelf);
    }

    [Fact]
    public void AnArrowKillsALivingEnemyForOneGemWithItsSound()
    {
        var output = Play.Game();
        Example.Do("wait 5.2");
        // Two taps 0.3 seconds apart fire two arrows at the enemy the right zone enabled.
        Example.Do("tap");
        Example.Do("wait 0.3");
        Example.Do("tap");
        Example.Do("wait 0.3");
        Assert.True(Play.Find("Enemy").GetComponent<Animator>().GetBool("EnemyDeath"));
        Assert.Equal(1, GemsScore._gmS.gem);
        // Unlike the score label, the gems label has no leading space.
        Assert.Equal("1", Play.Label("GemsLabel"));
        // Splitting on the sound line gives one more piece than it has occurrences, so two
        // occurrences give three pieces.
        Assert.Equal(2, output.ToString().Split("Sound: enemy death").Length - 1);
    }

    [Fact]
    public void EnemyTriggersSetTheirEnemiesAnimations()
    {
        Play.Game();
        Animator thrower = Play.Find("Thrower").GetComponent<Animator>();
        Example.Do("wait 10.5");
        Assert.True(thrower.GetBool("EnemyThrow"));
        // The attack trigger's collider is turned off once it has fired.
        Assert.False(Play.Find("EnemyAttackTrigger_0").GetComponent<Collider>().enabled);
        Example.Do("wait 2");
        Assert.False(thrower.GetBool("EnemyThrow"));

        var runningTrigger = new GameObject("EnemyRunningTrigger_1");
        // The list holds null at index 0 and Thrower at index 1, and it is set before the collider
        // is added.
        runningTrigger.AddComponent<EnemyAnimationTriggers>().enemy = new System.Collections.Generic.List<GameObject> { null, Play.Find("Thrower") };
        runningTrigger.AddComponent<Collider>().isTrigger = true;
        runningTrigger.transform.position = Play.Runner.transform.position;
        Engine.Frame();
        Assert.True(thrower.GetBool("EnemyRunning"));
        Assert.Equal(0.5f, thrower.speed);

        var walker = new GameObject("Walker");
        Animator path = walker.AddComponent<Animator>();
        walker.AddComponent<EnemyPathTriggers>();
        walker.AddComponent<Collider>();
        // The walker stands at x 50, off the track, so only the triggers placed on it reach it.
        walker.transform.position = new Vector3(50, 0, 0);
        foreach (string tag in new[] { "EnemyJumpTrigger", "EnemyRunningTrigger", "EnemyAttackTrigger" })
        {
            var trigger = new GameObject(tag) { tag = tag };
            trigger.AddComponent<Collider>().isTrigger = true;
            trigger.transform.position = new Vector3(50, 0, 0);
            Engine.Frame();
            Assert.Equal(tag == "EnemyJumpTrigger", path.GetBool("EnemyJump"));
            Assert.Equal(tag == "EnemyRunningTrigger", path.GetBool("EnemyRunning"));
            // Each trigger is turned off before the next is placed, so the walker meets them one
            // at a time.
            trigger.SetActive(false);
        }
        // After the attack trigger, the walker faces -85 degrees and throws for less than 0.3
        // seconds.
        Assert.Equal(-85, walker.transform.eulerAngles.y);
        Assert.True(path.GetBool("EnemyThrow"));
        Example.Do("wait 0.3");
        Assert.False(path.GetBool("EnemyThrow"));
    }

    [Fact]
    public void TheAxeKillsTheRunnerAndItsScoreAndGemsAreStored()
    {
        Play.Game();
        Example.Do("wait 5.2");
        // A single tap, so the enemy lives to throw its axe.
        Example.Do("tap");
        Example.Do("wait 5.5");
        Assert.Null(Engine.objects.Find(o => o.name == "Axe"));
        Assert.True(Play.Find("GameStatsPanel").activeSelf);
        Assert.True(Play.Runner.GetComponent<Animator>().GetBool("Death"));
        // By then the score of 12 and the 1 gem have been stored in the preferences.
        Assert.Equal(12, PlayerPrefs.GetInt("score"));
        Assert.Equal(1, PlayerPrefs.GetInt("gems"));
        float z = Play.Runner.transform.position.z;
        Example.Do("wait 1");
        // After the death the runner stays where it fell, and the camera stays at x 3.615623.
        Assert.Equal(z, Play.Runner.transform.position.z);
        Assert.Equal(3.615623f, Camera.main.transform.position.x);
    }

    [Fact]
    public void AnAxeThatHitsAnythingElseGoesAndTheRunnerRunsOn()
    {
        Play.Game();
        var rock = new GameObject("Rock");
        rock.AddComponent<Collider>().size = new Vector3(2, 2, 2);
        // The rock is a 2 by 2 by 2 collider at z 110, in the right-hand lane by x 7, placed where
        // it meets the axe, and the runner passes it between z 109 and 112 without dying.
        rock.transform.position = new Vector3(7, 0.4f, 110);
        Example.Do("wait 11");
        Assert.False(Engine.objects.Exists(o => o.name == "Axe"));
        Assert.False(Play.Find("GameStatsPanel").activeSelf);
        Assert.InRange(Play.Runner.transform.position.z, 109, 112);
    }
}
