/*
 * Enters the game scene and checks the runner and the main camera as time passes and swipes come
 * in: the three lanes, the jump and roll heights and animator flags, the coin score, trigger zones
 * placed just ahead of the runner, and the track pieces laid as the run goes on.
 */
using UnityEngine;
using Xunit;

public class RunTests
{
    // A trigger of that tag across the track, just ahead of the runner.
    static void TriggerAhead(string tag, float distance)
    {
        var trigger = new GameObject(tag) { tag = tag };
        trigger.transform.position = Play.Runner.transform.position + new Vector3(0, 0, distance);
        trigger.AddComponent<Collider>().isTrigger = true;
        // A collider 20 wide and high but 1 deep catches the runner in any lane and at any height
        // as it passes through.
        trigger.GetComponent<Collider>().size = new Vector3(20, 20, 1);
    }

    [Fact]
    public void CameraStartsBehindTheRunnerAndSwipesMoveBothOrAnimateTheRunner()
    {
        Play.Game();
        Engine.Frame();
        Transform runner = Play.Runner.transform, camera = Camera.main.transform;
        // Comparing the printed forms rounds to two decimals, so -3.97092 and the camera's -3.97
        // match despite float error.
        Assert.Equal(new Vector3(3.6f, 2.8f, -3.97092f).ToString(), camera.position.ToString());
        Example.Do("wait 1");
        Assert.InRange(runner.position.z - camera.position.z, 3.97f, 4.2f);

        Example.Do("swipe right");
        // One swipe moves one lane of 2 units, from x 3.6 to 5.6, and the camera follows the same
        // distance.
        Assert.Equal(5.6f, runner.position.x, 4);
        Assert.Equal(5.6f, camera.position.x, 4);
        Example.Do("swipe up");
        // A jump lifts both the runner and the camera by 2: from 0.1 to 2.1 and from 2.8 to 4.8.
        // After 0.7 seconds both are back down.
        Assert.Equal(2.1f, runner.position.y, 4);
        Assert.Equal(4.8f, camera.position.y, 4);
        Assert.True(runner.GetComponent<Animator>().GetBool("Jump"));
        Example.Do("wait 0.7");
        Assert.Equal(0.1f, runner.position.y, 4);
        Assert.Equal(2.8f, camera.position.y, 4);
        Assert.False(runner.GetComponent<Animator>().GetBool("Jump"));
        Example.Do("swipe down");
        Assert.True(runner.GetComponent<Animator>().GetBool("Roll"));
        Example.Do("wait 0.7");
        Assert.False(runner.GetComponent<Animator>().GetBool("Roll"));
    }

    [Fact]
    public void StairsPinTheCameraToTheRunnerAndJumpOverZonesSetTheirAnimation()
    {
        Play.Game();
        Example.Do("wait 0.1");
        Animator animator = Play.Runner.GetComponent<Animator>();
        // The enter triggers sit 1 unit ahead and the exit triggers 6 ahead, so 0.2 seconds passes
        // only the enter triggers and a further 0.6 seconds passes the exits.
        TriggerAhead("stair_running_trigger_enter", 1);
        TriggerAhead("jump_over_trigger_enter", 1);
        TriggerAhead("stair_running_trigger_exit", 6);
        TriggerAhead("jump_over_trigger_exit", 6);
        Example.Do("wait 0.2");
        Assert.True(animator.GetBool("StairsRunning"));
        Assert.True(animator.GetBool("JumpOver"));
        Play.Runner.transform.Translate(0, 3, 0);
        Example.Do("wait 0.1");
        // Once the runner is raised by 3 on the stairs, the camera stays 2.7 above it.
        Assert.Equal(Play.Runner.transform.position.y + 2.7f, Camera.main.transform.position.y, 4);
        Example.Do("wait 0.5");
        Assert.False(animator.GetBool("StairsRunning"));
        Assert.False(animator.GetBool("JumpOver"));
    }

    [Fact]
    public void ThereAreThreeLanesAndASwipePastTheOuterOneChangesNothing()
    {
        Play.Game();
        Transform runner = Play.Runner.transform;
        Example.Do("swipe left");
        Example.Do("swipe left");
        // The lanes are at x 1.6, 3.6 and 5.6. Two left swipes from the middle stop at 1.6, and
        // three right swipes from there stop at 5.6.
        Assert.Equal(1.6f, runner.position.x, 4);
        Assert.Equal(1.6f, Camera.main.transform.position.x, 4);
        Example.Do("swipe right");
        Example.Do("swipe right");
        Example.Do("swipe right");
        Assert.Equal(5.6f, runner.position.x, 4);
        Assert.Equal(5.6f, Camera.main.transform.position.x, 4);
    }

    [Fact]
    public void EachCoinAddsOneToTheScoreAndItsLabel()
    {
        Play.Game();
        Example.Do("wait 2.6");
        Assert.Equal(5, ScoreCalculator.score);
        // The controller's value counts the same coins as the score.
        Assert.Equal(5, CharacterController.value);
        Assert.Equal(" 5", Play.Label("Score"));
    }

    [Fact]
    public void EachEnvironmentTriggerLaysThePieceWhereTheLastEndsAndHidesOlderOnes()
    {
        Play.Game();
        Example.Do("wait 9.5");
        Example.Do("swipe right");
        Example.Do("wait 20");
        var pieces = Engine.objects.FindAll(o => o.name == "TrackPiece(Clone)");
        // Each piece is laid 50 past the last one, for example 141.63 + 50 = 191.63, and only the
        // oldest of the four is hidden.
        Assert.Equal(new[] { 141.63f, 191.63f, 241.63f, 291.63f }, pieces.ConvertAll(p => p.transform.position.z));
        Assert.Equal(new[] { false, true, true, true }, pieces.ConvertAll(p => p.activeSelf));
    }
}
