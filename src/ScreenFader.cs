/*
 * Fades a full-screen Image by coroutine: FadeOut to opaque black, FadeIn to clear black, Flash
 * from a given colour to clear. Callers run the returned enumerators, after Awake has found the
 * Image.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class ScreenFader : MonoBehaviour
{
    public static ScreenFader instance;
    private Image image;

    private void Awake()
    {
        instance = this;
        image = GetComponent<Image>();
    }

    public IEnumerator FadeOut(float duration)
    {
        return Fade(Color.black, 1, duration);
    }

    public IEnumerator FadeIn(float duration)
    {
        return Fade(Color.black, 0, duration);
    }

    public IEnumerator Flash(Color color, float duration)
    {
        image.color = color;
        return Fade(color, 0, duration);
    }

    private IEnumerator Fade(Color color, float targetAlpha, float duration)
    {
        // Starts from the alpha on screen, so fading out a screen that is already black keeps it black.
        float startAlpha = image.color.a;
        for (float time = 0; time < duration; time += Time.deltaTime)
        {
            // Linear in elapsed time: fading from 0 to 1 over 1 s gives alpha 0.5 at 0.5 s.
            color.a = startAlpha + (targetAlpha - startAlpha) * time / duration;
            image.color = color;
            yield return null;
        }
        // Lands exactly on the target, also when a duration of 0 skips the loop.
        color.a = targetAlpha;
        image.color = color;
    }
}
