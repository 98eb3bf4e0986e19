/*
 * Pauses play by showing an interstitial ad, sending GameSpeedControlFunction with 0 to the
 * Player-tagged object, opening the pause panel and playing a click.
 */
using UnityEngine;


public class PauseGameOnClick : MonoBehaviour
{
    public GameObject GamePausePanel;
    public void PauseGame()
    {
        MoPubAds.showAd(MoPubAds._interstitialOnGpEndId);
        GameObject playerErika = GameObject.FindGameObjectWithTag("Player");
        playerErika.SendMessage("GameSpeedControlFunction", 0f);
        GamePausePanel.SetActive(true);
        SoundManager.instance.PlaybuttonSound(SoundManager.instance.buttonClick);
    }

}
