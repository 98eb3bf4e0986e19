// Stand-in for the Unity engine: scenes, UI labels and buttons, and pointer clicks, plain, with only
// what the game's scripts and the example call.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
        public int buildIndex { get; internal set; }
    }

    public static class SceneManager
    {
        // The load happens at the end of the frame.
        public static void LoadScene(int sceneBuildIndex) => Engine.pendingScene = sceneBuildIndex;
        public static void LoadScene(string sceneName) => Engine.pendingScene = Engine.buildList.FindIndex(scene => scene.name == sceneName);
        public static Scene GetActiveScene() => Engine.activeScene;
        public static Scene GetSceneAt(int index) => Engine.activeScene;
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text = "";
    }

    public class Button : Behaviour
    {
        // Set by the scene: what a click calls.
        public System.Action onClick;
    }
}

namespace UnityEngine.EventSystems
{
    public interface IPointerClickHandler
    {
        void OnPointerClick(PointerEventData eventData);
    }

    public class PointerEventData
    {
    }
}
