// A stand-in for the Unity engine's scene loading, not the engine: only the members that the game's
// scripts call. The build list is the host's (Host.AddScene).
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name;
    }

    public static class SceneManager
    {
        public static Scene GetActiveScene() => new Scene { name = Host.active };

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(string sceneName) => Host.Queue(s => s.Value.name == sceneName, sceneName);

        /// <summary>Takes effect at the end of the frame.</summary>
        public static void LoadScene(int sceneBuildIndex) => Host.Queue(s => s.Key == sceneBuildIndex, "#" + sceneBuildIndex);
    }
}
