/*
 * Enters the game scene, kills the runner by sending it PlayerDeath, and checks each way back: a
 * Revive paid for in score or gems, the rewarded panel with its retrive buttons and the
 * videoComplete callback, and Pause, Restart and MainMenu. The score and gems are the static
 * ScoreCalculator.score and GemsScore._gmS.gem. RestartGameOnClick.continueScore is also static
 * and is zeroed by Play.Start, so no value carries over from an earlier test.
 */
using UnityEngine;
using Xunit;

public class ReviveTests
{
    /// <summary>
    /// Looked up on each use, so it finds the GameControl object of whichever scene is current.
    /// </summary>
    static RestartGameOnClick Control => Play.Find("GameControl").GetComponent<RestartGameOnClick>();

    // As AxeScript does when its axe hits the runner.
    static void Die() => Play.Runner.SendMessage("PlayerDeath");

    [Fact]
    public void RewardedReviveBringsAFreshRunnerOnWithTheLiveScore()
    {
        var output = Play.Game();
        // By 2.7 seconds of running, five coins have been picked up.
        Example.Do("wait 2.7");
        Assert.Equal(5, ScoreCalculator.score);
        Die();
        Example.Do("click Revive");
        Assert.True(Play.Find("RewardedPanel").activeInHierarchy);
        Assert.Contains("Ad rewarded on skip level: rewarded video created", output.ToString());

        GameObject first = Play.Runner;
        // This button requests and shows the rewarded video, and the old runner gives way to a
        // fresh one.
        Example.Do("click retrive");
        Assert.Contains("Ad rewarded on skip level: rewarded video requested\nAd rewarded on skip level: shown", output.ToString());
        // The old runner was destroyed, and a destroyed object compares equal to null.
        Assert.True(first == null);
        Assert.Equal(5, ScoreCalculator.score);
        // The label puts a space before the number.
        Assert.Equal(" 5", Play.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        float z = Play.Runner.transform.position.z;
        Example.Do("wait 1");
        // The fresh runner moves on along z at about 10 units per second, checked to one decimal
        // place.
        Assert.Equal(z + 10, Play.Runner.transform.position.z, 1);

        int score = ScoreCalculator.score;
        Die();
        // Only the log written after this mark is checked, so earlier interstitial lines cannot
        // satisfy StartsWith.
        int mark = output.ToString().Length;
        Example.Do("click retriveWhenRewardedFails");
        Assert.False(Play.Find("GameStatsPanel").activeSelf);
        Assert.StartsWith("Ad interstitial on gameplay end: shown", output.ToString().Substring(mark));
        Assert.Equal(score, ScoreCalculator.score);

        Die();
        GameObject dead = Play.Runner;
        Example.Do("wait 0.1");
        // The callback is invoked directly, as the ad would invoke it, and a frame then lets the
        // dead runner go.
        Control.videoComplete();
        Engine.Frame();
        Assert.True(dead == null);
        Assert.Equal(score, RestartGameOnClick.continueScore);
    }

    // Each press of Revive after a death: the score and gems that the fresh runner goes on with.
    static void Revives(int score, int gems, int[] scoresLeft, int[] gemsLeft)
    {
        Play.Game();
        Example.Do("swipe left");
        ScoreCalculator.score = score;
        GemsScore._gmS.gem = gems;
        // Each round dies, presses Revive, and waits 0.1 seconds for the fresh runner, and the
        // stats panel must stay hidden.
        for (int press = 0; press < scoresLeft.Length; press++)
        {
            Die();
            Example.Do("click Revive");
            Example.Do("wait 0.1");
            Assert.Equal(scoresLeft[press], ScoreCalculator.score);
            Assert.Equal(gemsLeft[press], GemsScore._gmS.gem);
            Assert.False(Play.Find("GameStatsPanel").activeSelf);
        }
        Die();
        Example.Do("click Revive");
        Assert.True(Play.Find("RewardedPanel").activeInHierarchy);
    }

    [Fact]
    public void RevivesCostScoreBeforeGemsMoreEachTimeThenOfferTheRewardedVideo()
    {
        // The presses take 10, 20, 50 and 100 from the score (180 to 170, 150, 100, 0). The fifth
        // press, with the score spent, takes 20 gems (36 to 16), and the sixth death opens the
        // rewarded panel.
        Revives(180, 36, new[] { 170, 150, 100, 0, 0 }, new[] { 36, 36, 36, 36, 16 });
        // With no score, the presses take 2, 4, 10 and 20 gems (36 to 34, 30, 20, 0), and the
        // fifth death opens the rewarded panel.
        Revives(0, 36, new[] { 0, 0, 0, 0 }, new[] { 34, 30, 20, 0 });
    }

    [Fact]
    public void PauseShowsAnAdAndStopsTimeUntilResume()
    {
        var output = Play.Game();
        Example.Do("wait 0.1");
        Example.Do("click Pause");
        Assert.EndsWith("Ad interstitial on gameplay end: shown\nSound: button click\n", output.ToString());
        Assert.Equal(0, Time.timeScale);
        Assert.True(Play.Find("PausePanel").activeSelf);
        // With timeScale at 0, a second of waiting leaves the runner where it was.
        float z = Play.Runner.transform.position.z;
        Example.Do("wait 1");
        Assert.Equal(z, Play.Runner.transform.position.z);
        Example.Do("click Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.False(Play.Find("PausePanel").activeSelf);
        Assert.Contains("Analytics event: Level Resume 0", output.ToString());
    }

    [Fact]
    public void RestartReloadsTheGameFromScoreZeroWithTimeRunning()
    {
        var output = Play.Game();
        Example.Do("wait 2.6");
        Die();
        // Pause is pressed after the death to reach its Restart button.
        Example.Do("click Pause");
        Example.Do("click Restart");
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
        Assert.Contains("Ad interstitial on gameplay end: shown\nSound: button click\nAnalytics event: Level Restarts 0", output.ToString());
        Assert.Equal(3, Play.Scene);
        Example.Do("wait 0.1");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(0, ScoreCalculator.score);
        // The reloaded runner starts near the beginning of the track, between z 0 and 1.
        Assert.InRange(Play.Runner.transform.position.z, 0, 1);
    }

    [Fact]
    public void MainMenuFromTheGameClearsTheScore()
    {
        var output = Play.Game();
        Example.Do("wait 2.6");
        Die();
        // This is pressed on the stats panel that the death shows.
        Example.Do("click MainMenu");
        Assert.Equal(1, Play.Scene);
        Assert.Equal(0, PlayerPrefs.GetInt("score"));
        Assert.Equal(0, RestartGameOnClick.continueScore);
        Assert.Contains("Analytics event: Level MainMenu 0", output.ToString());
    }
}
