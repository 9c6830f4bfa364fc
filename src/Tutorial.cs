/*
 * Drives a step-by-step tutorial whose screens are GameObjects switched by NextScreen and
 * PrevScreen. Start records where each scene-placed enemy and the bomb sit. Update then reads
 * which screens are active to toggle two blockers, keep enemies present on screens 2 to 4 and keep
 * the bomb present on screen 3. Destroyed enemies and bombs come back through timed coroutines,
 * and per-slot flags make sure only one respawn waits per slot. Changing screen stops those
 * coroutines and rebuilds the enemies and bomb from the recorded poses.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class Tutorial : MonoBehaviour
{
    public GameObject[] screen;
    public GameObject[] enemyInstance;
    public GameObject enemyPrefab;
    public GameObject bombPrefab;
    public GameObject bombInstance;
    public GameObject blockerOne;
    public GameObject blockerTwo;
    /// <summary>
    /// Spawn poses are captured once in Start and indexed like enemyInstance, so respawns reuse
    /// them even after the original objects are destroyed.
    /// </summary>
    private Vector3[] enemyPosition;
    private Vector3 bombPosition;
    private Quaternion[] enemyRotation;
    private Quaternion bombRotation;

    /// <summary>
    /// True while a Respawn coroutine is pending for that slot, so EnemySpawner, which runs every
    /// frame, does not start a second one for the same enemy.
    /// </summary>
    private bool[] respawnFlag;
    private bool bombRespawnFlag;
    private bool sceneFlag;

    public float respawnTime = 1.5f;

    void Start()
    {
        enemyPosition = new Vector3[enemyInstance.Length];
        enemyRotation = new Quaternion[enemyInstance.Length];
        respawnFlag = new bool[enemyInstance.Length];

        for(int i = 0; i < enemyInstance.Length; i++)
        {
            enemyPosition[i] = enemyInstance[i].transform.position;
            enemyRotation[i] = enemyInstance[i].transform.rotation;
            respawnFlag[i] = false;
            sceneFlag = false;
        }

        bombPosition = bombInstance.transform.position;
        bombRotation = bombInstance.transform.rotation;
    }
    void EnemySpawner(float respawn)
    {
        for(int i = 0; i < enemyInstance.Length; i++)
        {
            if(enemyInstance[i] == null && !respawnFlag[i])
            {
                Vector3 position = enemyPosition[i];
                if(screen[4].activeSelf)
                {
                    // On screen 4 enemies spawn 2 units higher on y, so an enemy recorded at (3,
                    // 0, 0) respawns at (3, 2, 0).
                    position += new Vector3(0, 2.0f);
                }

                StartCoroutine(Respawn(i, position, respawn));
                respawnFlag[i] = true;
            }
            else if(enemyInstance[i] != null)
            {
                if(!enemyInstance[i].activeSelf)
                {
                    enemyInstance[i].SetActive(true);
                    if(screen[4].activeSelf)
                        enemyInstance[i].transform.position += new Vector3(0, 2.0f);
                }
                
                // This is reapplied every frame, so movement stays on only while screen 4 is
                // active.
                if(screen[4].activeSelf)
                    enemyInstance[i].GetComponent<EnemyMovement>().enabled = true;
                else
                    enemyInstance[i].GetComponent<EnemyMovement>().enabled = false;
            }
        }
    }
    void Update()
    {
        if(screen[0].activeSelf)
            blockerOne.SetActive(false);
        else
            blockerOne.SetActive(true);

        if(screen[5].activeSelf)
            blockerTwo.SetActive(false);
        else
            blockerTwo.SetActive(true);

        if(screen[2].activeSelf || screen[3].activeSelf || screen[4].activeSelf)
        {
            EnemySpawner(respawnTime);
        }

        // The bomb returns after a fixed 2 seconds, independent of respawnTime.
        if(screen[3].activeSelf && bombInstance == null && !bombRespawnFlag)
        {
            bombRespawnFlag = true;
            StartCoroutine(BombRespawn(2.0f));
        }
        
    }

    IEnumerator Respawn(int index, Vector3 position, float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        enemyInstance[index] = GameObject.Instantiate(enemyPrefab, position, enemyRotation[index]);
        respawnFlag[index] = false;
    }

    IEnumerator BombRespawn(float waitTime)
    {
        yield return new WaitForSeconds(waitTime);
        bombInstance = GameObject.Instantiate(bombPrefab, bombPosition, bombRotation);
        bombInstance.GetComponent<EnemyMovement>().enabled = false;
        bombRespawnFlag = false;
    }
    public void NextScreen(int current)
    {
        // With six screens, NextScreen(5) does nothing. The index passed should be the active
        // screen, because only that screen is hidden.
        if(current < screen.Length - 1)
        {
            screen[current].SetActive(false);
            screen[current + 1].SetActive(true);

            CleanEnemies();
        }
    }

    public void PrevScreen(int current)
    {
        if(current > 0)
        {
            screen[current].SetActive(false);
            screen[current - 1].SetActive(true);

            CleanEnemies();
        }
    }

    void CleanEnemies()
    {
        // Cancels any pending Respawn and BombRespawn coroutines. Both flag kinds must be cleared
        // here, or they would stay true and block every later respawn.
        StopAllCoroutines();
        bombRespawnFlag = false;
        for(int i = 0; i < enemyInstance.Length; i++)
        {
            if(enemyInstance[i] != null)
            {
                GameObject.Destroy(enemyInstance[i]);
            }
            respawnFlag[i] = false;

            // This reads the screen that was just activated, because NextScreen and PrevScreen
            // switch screens before calling this method.
            if(screen[2].activeSelf || screen[3].activeSelf || screen[4].activeSelf)
            {
                enemyInstance[i] = GameObject.Instantiate(enemyPrefab, enemyPosition[i], enemyRotation[i]);
                if(screen[4].activeSelf)
                    enemyInstance[i].transform.position += new Vector3(0, 2.0f);
            }
        }

        if(bombInstance != null && !screen[3].activeSelf)
        {    
            GameObject.Destroy(bombInstance);
        }

        // When the new screen is 3, a fresh bomb is placed at its recorded pose with EnemyMovement
        // disabled.
        if(screen[3].activeSelf) 
        {
            bombInstance = GameObject.Instantiate(bombPrefab, bombPosition, bombRotation);
            bombInstance.GetComponent<EnemyMovement>().enabled = false;
        }
    }
}
