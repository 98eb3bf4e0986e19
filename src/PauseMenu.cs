using UnityEngine;

/// <summary>
/// The pause menu that SceneAndURLLoader switches off before it loads a scene.
/// </summary>
public class PauseMenu : MonoBehaviour
{
    public void MenuOff()
    {
        gameObject.SetActive(false);
        Time.timeScale = 1;
    }
}
