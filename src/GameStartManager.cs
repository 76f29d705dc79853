/*
 * Start button of the main menu: it locks every menu button, fades out, then loads the game scene
 * through the Loading scene.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStartManager : MonoBehaviour
{
    [SerializeField] private Button[] menuButtons;

    public void OnClickStart()
    {
        StartCoroutine(_OnClickStart());
    }
    private IEnumerator _OnClickStart()
    {
        // Every button is locked, not just the one pressed, so no other menu action can run during
        // the fade.
        foreach (var button in menuButtons)
        {
            button.interactable = false;
        }

        yield return ScreenFader.instance.FadeOut(0.5f);
        Loading.LoadScene("GameScene");

    }
}
