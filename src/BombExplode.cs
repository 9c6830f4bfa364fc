/*
 * Detonates the bomb on a physical hit from a ball or a trigger overlap with an explosion.
 */
using UnityEngine;

public class BombExplode : MonoBehaviour
{
    private void OnCollisionEnter2D(Collision2D collision)
    {
        Detonate(collision.gameObject.tag, "Ball");
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        Detonate(collision.tag, "Explosion");
    }

    private void Detonate(string collisionTag, string expectedTag)
    {
        if (collisionTag == expectedTag)
        {
            // Spawns the effect and awards points before this object is destroyed.
            GetComponent<Explode>().DestroyBomb();
            Destroy(gameObject);
        }
    }
}
