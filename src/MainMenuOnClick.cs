/*
 * Returns to build index 1 after clearing the saved score and RestartGameOnClick.continueScore.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MainMenuOnClick : MonoBehaviour
{
    int resetScore;

    public void MainMenu()
    {
        // resetScore is never assigned, so this stores 0.
        PlayerPrefs.SetInt("score", resetScore);
        RestartGameOnClick.continueScore = 0;
        SceneManager.LoadScene(1); 
        Analytics.LogEvent("Level", "MainMenu", 0);
    }
}
