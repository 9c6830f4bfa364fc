/*
 * Spawns explosion or fire effects at the object and, for enemies, gems or bombs, awards points
 * through the Points component.
 */
using UnityEngine;

public class Explode : MonoBehaviour
{
    public GameObject enemyExplosion;
    public GameObject sparks;
    public GameObject fire;

    public void DestroyEnemy()
    {
        // Only Enemy or Gem tags act here; other objects calling this do nothing.
        if (gameObject.tag == "Enemy" || gameObject.tag == "Gem")
        {
            enemyExplosion = Instantiate(enemyExplosion, transform.position, transform.rotation);
            GetComponent<Points>().AwardPoints();
        }
    }

    public void DestroyBomb()
    {
        if (gameObject.tag == "Bomb")
        {
            enemyExplosion = Instantiate(enemyExplosion, transform.position, transform.rotation);
            GetComponent<Points>().AwardPoints();
        }
    }

    public void Ignite()
    {
        fire = Instantiate(fire, transform.position, transform.rotation, transform);
    }
}
