using UnityEngine;

public class Bullet : MonoBehaviour
{
    private Vector3 velocity;

    private void FixedUpdate()
    {
        // Taken before the physics step, whose contacts have already changed it by the time
        // OnCollisionEnter2D runs.
        velocity = GetComponent<Rigidbody2D>().velocity;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Barrier")
        {
            // Freezing holds the bullet at the barrier until its removal 1.5 s later.
            gameObject.GetComponent<Rigidbody2D>().constraints = RigidbodyConstraints2D.FreezeAll;
            Destroy(gameObject, 1.5f);
        }
        else if (collision.gameObject.tag == "Enemy")
        {
            // Lets the bullet pass through an enemy and keep going, so one shot can hit several.
            Physics2D.IgnoreCollision(GetComponent<Collider2D>(), collision.gameObject.GetComponent<Collider2D>(), true);
            GetComponent<Rigidbody2D>().velocity = velocity;
        }
    }
}
