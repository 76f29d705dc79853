// Plain stand-in of Unity's scene manager (UnityEngine.SceneManagement): a load happens on the next
// frame, through the builder that the host registered under the scene's name.
namespace UnityEngine.SceneManagement
{
    public struct Scene
    {
        public string name { get; internal set; }
    }

    public static class SceneManager
    {
        public static void LoadScene(string sceneName) => Host.pendingScene = sceneName;

        public static void LoadSceneAsync(string sceneName) => Host.pendingScene = sceneName;

        public static Scene GetActiveScene() => new Scene { name = Host.activeScene };
    }
}
