// Stand-in for the Unity engine: UnityEngine.SceneManagement. Scenes are builders registered with EngineHost.AddScene;
// LoadScene asks the host to load one at the start of the next frame.
namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>Marks the scene to be loaded at the start of the next frame (unknown names log an error).</summary>
        public static void LoadScene(string sceneName)
        {
            EngineHost.RequestScene(sceneName);
        }
    }
}
