using UnityEngine;

public class CloudMovement : MonoBehaviour
{
    private float moveSpeed;
    // Start is called before the first frame update
    void Start()
    {
        // Each cloud drifts right at its own speed, applied per frame rather than per second.
        moveSpeed = Random.Range(.0025f, .005f);
    }

    // Update is called once per frame
    void Update()
    {
        transform.position = transform.position + new Vector3(moveSpeed, 0, 0);
    }

    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.tag == "BarrierRight")
        {
            // Jumps back 16 units so the clouds loop across the screen.
            transform.position = transform.position - new Vector3(16, 0, 0);
        }
    }
}
