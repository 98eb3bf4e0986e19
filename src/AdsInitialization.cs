/*
 * Sets up ads for the opening scene: Awake creates the top banner and preloads two interstitials,
 * so Start can show the banner and the start interstitial, then enable background audio.
 */
using UnityEngine;

public class AdsInitialization : MonoBehaviour {

    void Awake()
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
