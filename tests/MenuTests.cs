using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashGivesWayToTheMenuAfterTwoSecondsAndKeepsTheSound()
    {
        Play.Start();
        Example.Do("wait 1.9");
        Assert.Equal(0, Play.Scene);
        Example.Do("wait 0.2");
        Assert.Equal(1, Play.Scene);
        Assert.Same(Play.Find("SoundManager").GetComponent<SoundManager>(), SoundManager.instance);
        Assert.Equal(1, PlayerPrefs.GetInt("IsSoundOn"));
    }

    [Fact]
    public void PlayOpensTheTutorialFirstAndTheGameOnceItIsDone()
    {
        var output = Play.Start();
        Example.Do("wait 2.1");
        Assert.Contains("Analytics screen: MainMenu Screen\nSound: menu music", output.ToString());
        Play.Find("Play").GetComponent<UnityEngine.UI.Button>().onClick();
        Assert.True(Play.Find("Loading").activeSelf);
        Engine.Frame();
        Assert.Equal(2, Play.Scene);
        Assert.EndsWith("Sound: button click\n", output.ToString());

        Play.Game();
        Assert.Equal(3, Play.Scene);
    }

    [Fact]
    public void AdsCreateTheBannerAndLoadBothInterstitialsBeforeShowingThem()
    {
        var output = Play.Start();
        Example.Do("wait 2.1");
        string log = output.ToString();
        Assert.Contains("Ad banner: banner created at TopCenter", log);
        Assert.Contains("Ad interstitial on start: loaded", log);
        Assert.Contains("Ad interstitial on gameplay end: loaded", log);
        Assert.Contains("Ad banner: shown\nAd interstitial on start: shown", log);
        Play.Find("Ads").GetComponent<AdsInitialization>().adcall();
        Assert.EndsWith("Ad banner: shown\n", output.ToString());
    }
}
