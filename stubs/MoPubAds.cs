// Stand-in for the MoPub ad SDK. No ad network: it prints each call and keeps which ad units were
// created, loaded or requested; showing one that was not prints that it is not ready. It never
// grants a reward by itself.
using System.Collections.Generic;

public enum MoPubAdPosition
{
    TopCenter
}

public static class MoPubAds
{
    public static string _bannerAdUnitId = "banner";
    public static string _interstitialOnStartId = "interstitial on start";
    public static string _interstitialOnGpEndId = "interstitial on gameplay end";
    public static string _rewardedOnSkipLevel = "rewarded on skip level";
    internal static readonly HashSet<string> ready = new HashSet<string>();

    public static void initBanner(string adUnitId, MoPubAdPosition position) => Prepare("banner created at " + position, adUnitId);
    public static void loadAd(string adUnitId) => Prepare("loaded", adUnitId);
    public static void initializeRewardVideo(string adUnitId) => Prepare("rewarded video created", adUnitId);
    public static void requestRewardVideo(string adUnitId) => Prepare("rewarded video requested", adUnitId);
    public static void showBanner(string adUnitId) => Show(adUnitId);
    public static void showAd(string adUnitId) => Show(adUnitId);
    public static void showRewardVideo(string adUnitId) => Show(adUnitId);

    static void Prepare(string what, string adUnitId)
    {
        ready.Add(adUnitId);
        System.Console.WriteLine("Ad " + adUnitId + ": " + what);
    }

    static void Show(string adUnitId) => System.Console.WriteLine("Ad " + adUnitId + (ready.Contains(adUnitId) ? ": shown" : ": not ready"));
}
