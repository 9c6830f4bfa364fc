/*
 * Moves the object along its up axis by speed each frame.
 */
using UnityEngine;

public class FloatUp : MonoBehaviour
{
    public float speed = 1f;
    private void Update()
    {
        transform.position += transform.up * speed;
    }
}
