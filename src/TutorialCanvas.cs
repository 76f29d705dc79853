/*
 * A canvas singleton that hides its tutorial panel on start and shows it with a shake when asked.
 * Later copies destroy themselves. Hiding removes the whole object after a delay.
 */
using DG.Tweening;
using UnityEngine;

/// <summary>
/// ///////
/// THIS IS A SINGLETON
/// ///////
/// </summary>
public class TutorialCanvas : MonoBehaviour
{
    private static TutorialCanvas _instance;
    [SerializeField] private GameObject canvas;

    public static TutorialCanvas instance => _instance;

    private void Start()
    {
        // Runs before the duplicate check, so even a copy that is about to be destroyed hides its
        // canvas first.
        canvas.SetActive(false);
        if (_instance == null)
        {
            _instance = this;
        }
        else if (_instance != this)
        {
            Destroy(gameObject);
        }
    }

    public void ShowTutorial()
    {
       canvas.SetActive(true);
       // A 0.5-second shake of strength 0.5 with vibrato 10 and randomness 90, no snapping, fading
       // out at the end.
       canvas.transform.DOShakePosition(0.5f, 0.5f, 10, 90, false, true);
    }

    public void HideTutorial()
    {
        // Nothing is hidden at once; the whole object, canvas included, is destroyed 10 seconds
        // later.
        Destroy(gameObject, 10);
    }

}
