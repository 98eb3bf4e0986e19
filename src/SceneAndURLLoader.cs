/*
 * Loads a named scene after switching off the child PauseMenu, or opens a URL with the system
 * handler.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


public class SceneAndURLLoader : MonoBehaviour
{
    PauseMenu m_PauseMenu;
    void Awake()
    {
        // SceneLoad uses this reference, so a PauseMenu must exist among the children.
        m_PauseMenu = GetComponentInChildren<PauseMenu>();
    }

    public void SceneLoad(string sceneName)
    {
        m_PauseMenu.MenuOff();
        SceneManager.LoadScene(sceneName);
    }

    public void LoadURL(string url)
    {
        Application.OpenURL (url);
    }
}
