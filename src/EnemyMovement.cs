/*
 * Moves an enemy down its starting axis while swaying sideways, and stops the pattern once a ball
 * hits it. Start picks cosine or sine at random and stores the base position; Update advances that
 * base and offsets from it. EnemyMiss reads moveFlag to tell moving enemies from stopped ones.
 */
using UnityEngine;

public class EnemyMovement : MonoBehaviour
{
    public Direction direction;
    public float speed = 2.0f;
    public float frequency = 20.0f;
    public float magnitude = 2.0f;
    public float damp = 0.5f;
    public bool moveFlag;
    public AudioClip[] shield;

    private Vector3 directionVector;
    private Vector3 axis;
    private Vector3 pos;
    private float movementType;
    // Start is called before the first frame update
    void Start()
    {
        // Values below 0.5 pick cosine, the rest sine, so enemies start the sway at different
        // phases.
        movementType = Random.Range(0, 1f);
        pos = transform.position;
        moveFlag = true;
        directionVector = -transform.up;
        axis = transform.right;
    }

    // Update is called once per frame
    void Update()
    {
        if (moveFlag)
        {
            if (movementType < 0.5)
            {
                CosMovement();
            }
            else
            {
                SineMovement();
            }
        }
    }

    private void FixedUpdate()
    {
        // Scales spin by damp each physics step; with 0.5, spin halves every step.
        GetComponent<Rigidbody2D>().angularVelocity = GetComponent<Rigidbody2D>().angularVelocity * damp;
    }

    private void OnCollisionEnter2D(Collision2D collision)
    {
        if (collision.gameObject.tag == "Enemy" || collision.gameObject.tag == "Bomb")
        {
            // Enemies and bombs pass through each other instead of colliding.
            Physics2D.IgnoreCollision(collision.gameObject.GetComponent<Collider2D>(), GetComponent<Collider2D>());
        }

        if (collision.gameObject.tag.Contains("Ball"))
        {
            moveFlag = false;
        }
    }

    private void SineMovement()
    {
        // pos is the centre line; the offset is added to it rather than accumulated, so sway stays
        // within plus or minus magnitude.
        pos += directionVector * Time.deltaTime * speed;
        GetComponent<Transform>().position = pos + axis * Mathf.Sin(Time.time * frequency) * magnitude;
    }

    private void CosMovement()
    {
        pos += directionVector * Time.deltaTime * speed;
        GetComponent<Transform>().position = pos + axis * Mathf.Cos(Time.time * frequency) * magnitude;
    }
    
    private void StraightMovement()
    {
        GetComponent<Rigidbody2D>().velocity = -transform.right * speed;
    }
}
