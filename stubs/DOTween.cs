// Small working replacement of the one DOTween call that the game makes: DOShakePosition moves the
// transform to a random offset up to the strength, vibrato times a second, fading if asked, and puts
// it back where it started when the duration ends. Randomness and snapping are not modelled.
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
    public static class ShortcutExtensions
    {
        public static void DOShakePosition(this Transform target, float duration, float strength, int vibrato, float randomness, bool snapping, bool fadeOut) =>
            new Coroutine(target.gameObject, Shake(target, duration, strength, vibrato, fadeOut));

        private static IEnumerator Shake(Transform target, float duration, float strength, int vibrato, bool fadeOut)
        {
            var start = target.localPosition;
            for (float elapsed = 0, next = 0; elapsed < duration; elapsed += Time.deltaTime)
            {
                if (elapsed >= next)
                {
                    float reach = fadeOut ? strength * (1 - elapsed / duration) : strength;
                    target.localPosition = start + new Vector3(Random.Range(-reach, reach), Random.Range(-reach, reach), 0);
                    next += 1f / vibrato;
                }
                yield return null;
            }
            target.localPosition = start;
        }
    }
}
