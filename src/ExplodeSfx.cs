using UnityEngine;

public class ExplodeSfx : MonoBehaviour
{
    public AudioClip[] explode;
    public AudioSource explodeSource;
    // Start is called before the first frame update
    void Start()
    {
        // Plays nothing without a source, at least one clip and a SoundController instance.
        if (explodeSource && explode.Length > 0 && SoundController.instance)
        {
            SoundController.instance.RandomizeSfx(explodeSource, explode);
        }
    }
}
