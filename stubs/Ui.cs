// A plain stand-in for Unity's UI, scene manager and TextMeshPro, not the engine: only what src/ calls.
namespace UnityEngine.UI
{
    public class Image : Component
    {
    }
}

namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        // Loaded at the start of the next frame, as in Unity.
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;
        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Component
    {
        public string text;
    }
}
