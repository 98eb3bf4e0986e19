/*
 * Plays the tutorial from its start: each instruction panel has to appear on schedule, freeze time
 * until its OK button is clicked, and a final kill has to open the ready panel. Clicking that
 * panel's OK saves the tutorial as done and loads scene 3.
 */
using UnityEngine;
using Xunit;

public class TutorialTests
{
    [Fact]
    public void APanelEveryFourSecondsFreezesTimeUntilItsOkAndTheKillLeadsToTheGame()
    {
        Play.Start();
        Example.Do("wait 2.1");
        Example.Do("click Play");
        Example.Do("wait 3.9");
        foreach (string panel in new[] { "MoveRightPanel", "MoveLeftPanel", "JumpPanel", "RollOverPanel", "EnemyKillPanel" })
        {
            Assert.False(Play.Find(panel).activeSelf);
            Example.Do("wait 0.2");
            Assert.True(Play.Find(panel).activeSelf);
            float z = Play.Runner.transform.position.z;
            Example.Do("wait 2");
            Assert.Equal(0, Time.timeScale);
            // The runner's z staying the same over two seconds shows that it really stopped
            // moving.
            Assert.Equal(z, Play.Runner.transform.position.z);
            Example.Do("click OK");
            Assert.False(Play.Find(panel).activeSelf);
            Example.Do("wait 4.9");
        }

        Example.Do("tap");
        Assert.False(Play.Find("ReadyToPlayPanel").activeSelf);
        Example.Do("wait 1.3");
        Assert.True(Play.Find("ReadyToPlayPanel").activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The kill counts one gem before the ready panel appears.
        Assert.Equal("1", Play.Label("GemsLabel"));
        Example.Do("click OK");
        Assert.Equal(1, PlayerPrefs.GetInt("tutorialCheck"));
        Assert.Equal(3, Play.Scene);
        Assert.Equal(1, Time.timeScale);
    }
}
