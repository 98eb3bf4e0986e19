/*
 * Pause-menu resume button: sends GameSpeedControlFunction with 1 to the Player, hides the pause
 * panel, plays the click sound and logs a resume event.
 */
using UnityEngine;

public class ResumeGameOnClick : MonoBehaviour {
    public GameObject GamePausePanel;

        public void ResumeGame()
    {
        GameObject gameControl = GameObject.FindGameObjectWithTag("Player");
        float timeSpeed = 1;
        gameControl.SendMessage("GameSpeedControlFunction", timeSpeed);
        GamePausePanel.SetActive(false);
        SoundManager.instance.PlaybuttonSound(SoundManager.instance.buttonClick);
                Analytics.LogEvent("Level", "Resume", 0);
    }
}
