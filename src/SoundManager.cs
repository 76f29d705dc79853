using UnityEngine;

public class SoundManager : MonoBehaviour
{
    public static SoundManager instance;
    private AudioSource audioSource;

    private void Awake()
    {
        instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySFX(AudioClip clip, float pitch)
    {
        // Callers pass 0 for the clip's own pitch; a pitch of 0 would play nothing.
        audioSource.pitch = pitch == 0 ? 1 : pitch;
        audioSource.PlayOneShot(clip);
    }
}
