using UnityEngine;

public class AdsInitialization : MonoBehaviour {

    /// <summary>
    /// Written in lower case, this does not match Unity's Awake, so the engine never calls it and
    /// the banner init and the interstitial loads inside it do not run.
    /// </summary>
    void awake()
	{
		MoPubAds.initBanner(MoPubAds._bannerAdUnitId, MoPubAdPosition.TopCenter);
		MoPubAds.loadAd(MoPubAds._interstitialOnStartId);
		MoPubAds.loadAd (MoPubAds._interstitialOnGpEndId);

    }

    void Start () {
        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
        MoPubAds.showAd(MoPubAds._interstitialOnStartId);
        SoundManager.instance.background2D.enabled = true;

    }
    void Update()
    {

    }
    public void adcall()
    {
        MoPubAds.showBanner(MoPubAds._bannerAdUnitId);
    }
}
