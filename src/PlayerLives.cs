/*
 * Starts at three lives; each RemoveLife takes one, with no lower limit.
 */
using UnityEngine;

public class PlayerLives : MonoBehaviour
{
    public int currentLives = 3;

    public void RemoveLife()
    {
        currentLives--;
    }
}
