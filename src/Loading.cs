/*
 * Switches scenes in two steps. LoadScene stores the target name in a static field and loads the
 * "Loading" scene at once. That scene's Loading component then starts an asynchronous load of the
 * stored name in its Start.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Loading : MonoBehaviour
{
    /// <summary>
    /// Static, so the name survives the scene change that destroys the caller.
    /// </summary>
    private static string sceneToLoad;

    private void Start()
    {
        SceneManager.LoadSceneAsync(sceneToLoad);
    }

    public static void LoadScene(string _sceneToLoad)
    {
        sceneToLoad = _sceneToLoad;
        SceneManager.LoadScene("Loading");
    }
}
