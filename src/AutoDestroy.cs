using UnityEngine;

public class AutoDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    public void Start()
    {
        // Removes the object 0.1 s before its particle system would end, e.g. 2 s becomes 1.9 s.
        Destroy(gameObject, GetComponent<ParticleSystem>().main.duration - .1f);
    }
}
