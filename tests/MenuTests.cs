/*
 * Starts the game from its splash scene, drives it with timed waits and clicks, and checks the
 * scene index, the captured console log of sound, analytics, ad and URL lines, and the stored
 * preferences. Each test calls Play.Start first, which redirects the console and restarts the
 * engine.
 */
using UnityEngine;
using Xunit;

public class MenuTests
{
    [Fact]
    public void SplashGivesWayToTheMenuAfterTwoSecondsAndKeepsTheSound()
    {
        Play.Start();
        // The splash lasts two seconds: at 1.9 seconds the scene is still 0, and by 2.1 seconds it
        // is 1.
        Example.Do("wait 1.9");
        Assert.Equal(0, Play.Scene);
        Example.Do("wait 0.2");
        Assert.Equal(1, Play.Scene);
        // The SoundManager object that survived the scene change holds the singleton, and the
        // sound preference starts at 1.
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
        // The Play click only shows Loading and asks for a scene, and the load happens at the end
        // of a frame, so a frame must run before the index changes: scene 2 while the tutorial is
        // not done, scene 3 once Play.Game has set tutorialCheck.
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
        // The banner is shown immediately before the start interstitial, and adcall shows the
        // banner again as the last line.
        Assert.Contains("Ad banner: shown\nAd interstitial on start: shown", log);
        Play.Find("Ads").GetComponent<AdsInitialization>().adcall();
        Assert.EndsWith("Ad banner: shown\n", output.ToString());
    }

    [Fact]
    public void RateUsAndMoreAppsOpenTheStoreAndQuitEndsTheProgram()
    {
        var output = Play.Start();
        Example.Do("wait 2.1");
        Example.Do("click RateUs");
        Example.Do("click MoreApps");
        Assert.Contains("Open URL: https://play.google.com/store/apps/details?id=com.example.ninja.runner\nOpen URL: https://play.google.com/store/apps/developer?id=Example+Studio", output.ToString());
        Assert.False(Engine.quit);
        Example.Do("click Quit");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void TheSoundPreferenceSilencesMusicAndButtons()
    {
        var output = Play.Start();
        // The preference is cleared before the menu loads, so the menu never plays a sound.
        PlayerPrefs.SetInt("IsSoundOn", 0);
        Example.Do("wait 2.1");
        Example.Do("click Play");
        Assert.True(AudioListener.pause);
        Assert.Same(SoundManager.instance.bgSound, SoundManager.instance.background2D.clip);
        Assert.DoesNotContain("Sound:", output.ToString());
    }
}
