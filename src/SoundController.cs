using UnityEngine;

public class SoundController : MonoBehaviour
{
    public static SoundController instance;
    public AudioSource efxSource;

    void Awake()
    {
        instance = this;
    }

    public void PlaySingle(AudioClip clip)
    {
        efxSource.clip = clip;
        efxSource.Play();
    }

    /// <summary>
    /// Plays one of the clips, picked at random, on the given source.
    /// </summary>
    public void RandomizeSfx(AudioSource source, AudioClip[] clips)
    {
        source.clip = clips[Random.Range(0, clips.Length)];
        source.Play();
    }
}
