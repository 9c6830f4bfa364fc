/*
 * Counts misses: a still-moving enemy entering this trigger costs a life, is removed and plays the
 * miss sound; at zero lives the game-over object is shown.
 */
using UnityEngine;

public class EnemyMiss : MonoBehaviour
{
    public GameObject missed;
    public GameObject gameOver;
    public AudioClip missSound;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        PlayerLives missedLife = missed.GetComponent<PlayerLives>();
        // Enemies stopped by a ball hit (moveFlag false) don't count as misses.
        if (collision.tag == "Enemy" && collision.GetComponent<EnemyMovement>().moveFlag) 
        {
            missedLife.RemoveLife();

            Destroy(collision.gameObject);

            if (SoundController.instance)
            {
                SoundController.instance.PlaySingle(missSound);
            }
        }

        // EndGame
        if (missedLife.currentLives <= 0)
        {
            if (gameOver)
            {
                gameOver.SetActive(true);
            }
        }
    }
}
