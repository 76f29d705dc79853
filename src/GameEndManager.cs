/*
 * Return button of the end screen: it fades out, then loads the start scene through the Loading
 * scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameEndManager : MonoBehaviour
{
    [SerializeField] private Button returnButton;

    public void OnClickReturn()
    {
        StartCoroutine(_OnClickReturn());
    }

    private IEnumerator _OnClickReturn()
    {
        // Disabling the button first stops a second click from starting another fade and load.
        returnButton.interactable = false;
        yield return ScreenFader.instance.FadeOut(0.5f);
        Loading.LoadScene("GameStartScene");
    }
}
