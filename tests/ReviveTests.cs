using UnityEngine;
using Xunit;

public class ReviveTests
{
    static RestartGameOnClick Control => Play.Find("GameControl").GetComponent<RestartGameOnClick>();

    // As AxeScript does when its axe hits the runner.
    static void Die() => Play.Runner.SendMessage("PlayerDeath");

    [Fact]
    public void RewardedReviveBringsAFreshRunnerOnWithTheLiveScore()
    {
        var output = Play.Game();
        Example.Do("wait 2.7");
        Assert.Equal(5, ScoreCalculator.score);
        Die();
        Example.Do("click Revive");
        Assert.True(Play.Find("RewardedPanel").activeInHierarchy);
        Assert.Contains("Ad rewarded on skip level: rewarded video created", output.ToString());

        GameObject first = Play.Runner;
        Example.Do("click retrive");
        Assert.Contains("Ad rewarded on skip level: rewarded video requested\nAd rewarded on skip level: shown", output.ToString());
        Assert.True(first == null);
        Assert.Equal(5, ScoreCalculator.score);
        Assert.Equal(" 5", Play.Find("Score").GetComponent<UnityEngine.UI.Text>().text);
        float z = Play.Runner.transform.position.z;
        Example.Do("wait 1");
        Assert.Equal(z + 10, Play.Runner.transform.position.z, 1);

        int score = ScoreCalculator.score;
        Die();
        int mark = output.ToString().Length;
        Example.Do("click retriveWhenRewardedFails");
        Assert.False(Play.Find("GameStatsPanel").activeSelf);
        Assert.StartsWith("Ad interstitial on gameplay end: shown", output.ToString().Substring(mark));
        Assert.Equal(score, ScoreCalculator.score);

        Die();
        GameObject dead = Play.Runner;
        Example.Do("wait 0.1");
        Control.videoComplete();
        Engine.Frame();
        Assert.True(dead == null);
        Assert.Equal(score, RestartGameOnClick.continueScore);
    }
}
