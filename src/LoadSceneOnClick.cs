/*
 * Drives the main menu: Start logs the screen, hides the loading image and starts background
 * music; LoadByIndex shows the image, plays a click and loads a scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadSceneOnClick : MonoBehaviour
{
    public GameObject loadingIMG;

    void Start()
    {
        Analytics.LogScreen("MainMenu Screen");
        loadingIMG.SetActive(false);
        SoundManager.instance.PlayBGSound(SoundManager.instance.bgSound);
    }

    public void LoadByIndex(int sceneIndex)
    {
        loadingIMG.SetActive(true);
        SoundManager.instance.PlaybuttonSound(SoundManager.instance.buttonClick);
        // The scene comes from the tutorialCheck preference, not sceneIndex: 1 loads build index
        // 3, anything else loads 2.
        if (PlayerPrefs.GetInt("tutorialCheck", 0) == 1)
        {
            SceneManager.LoadScene(3);
        }
        else
        {
            SceneManager.LoadScene(2);
        }
    }
}
