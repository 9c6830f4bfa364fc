/*
 * Destroys any non-cloud object entering this trigger after 1.5 seconds.
 */
using UnityEngine;

public class BarrierDestroy : MonoBehaviour

{
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag != "Cloud")
        {
            Destroy(collision.gameObject, 1.5f);
        }
    }
}
