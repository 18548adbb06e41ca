/*
 * Plays sound effects by clip name. Awake publishes the instance and caches the AudioSource, so
 * PlaySfx works only after Awake, and it plays every clip in sounds whose name matches.
 */
using UnityEngine;

public class SoundManagerScript : MonoBehaviour
{
    public static SoundManagerScript instance;
    public AudioClip[] sounds;
    AudioSource audioSrc;

    void Awake()
    {
        instance = this;
        audioSrc = GetComponent<AudioSource>();
    }

    public void PlaySfx(string clipName)
    {
        foreach (AudioClip sound in sounds)
        {
            if (sound.name == clipName)
            {
                audioSrc.PlayOneShot(sound);
            }
        }
    }
}
