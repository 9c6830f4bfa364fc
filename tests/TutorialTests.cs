/*
 * Checks the tutorial's screen paging, the two blockers, and how enemies and the bomb come back
 * after being destroyed. The constructor builds six screens with only the first active. It also
 * spawns two enemies at (-1, 2) and (1, 2) and a bomb at (0, 3). Tests move between screens with
 * NextScreen and PrevScreen, destroy spawned objects, and run time forward to see where the
 * replacements appear and whether they move.
 */
using UnityEngine;
using Xunit;

public class TutorialTests : Scene
{
    readonly Tutorial tutorial;

    public TutorialTests()
    {
        tutorial = Add<Tutorial>();
        tutorial.screen = new GameObject[6];
        for (int i = 0; i < 6; i++)
        {
            tutorial.screen[i] = new GameObject();
            tutorial.screen[i].SetActive(i == 0);
        }
        tutorial.blockerOne = new GameObject();
        tutorial.blockerTwo = new GameObject();
        tutorial.enemyPrefab = Enemy();
        tutorial.bombPrefab = Enemy("Bomb");
        tutorial.enemyPrefab.SetActive(false);
        tutorial.bombPrefab.SetActive(false);
        tutorial.enemyInstance = new[] { Spawn(tutorial.enemyPrefab, -1, 2), Spawn(tutorial.enemyPrefab, 1, 2) };
        tutorial.bombInstance = Spawn(tutorial.bombPrefab, 0, 3);
        Engine.Step(.05f);
    }

    static GameObject Spawn(GameObject prefab, float x, float y) => Object.Instantiate(prefab, new Vector3(x, y), Quaternion.identity);

    /// <summary>
    /// Calls NextScreen with 0, 1, 2 and so on, so GoTo(3) makes three calls, for indexes 0 to 2.
    /// </summary>
    void GoTo(int screen)
    {
        for (int i = 0; i < screen; i++)
        {
            tutorial.NextScreen(i);
        }
    }

    [Fact]
    public void ScreensStopAtTheEndsAndTheBlockersFollowThem()
    {
        Assert.False(tutorial.blockerOne.activeSelf);
        Assert.True(tutorial.blockerTwo.activeSelf);
        tutorial.PrevScreen(0);
        Assert.True(tutorial.screen[0].activeSelf);
        tutorial.NextScreen(0);
        Engine.Step(.05f);
        Assert.False(tutorial.screen[0].activeSelf);
        Assert.True(tutorial.blockerOne.activeSelf);

        // Six more calls from screen 1 go past the end. Paging stops at screen 5, the last, and
        // blockerTwo turns off there.
        GoTo(6);
        Engine.Step(.05f);
        Assert.True(tutorial.screen[5].activeSelf);
        Assert.False(tutorial.blockerTwo.activeSelf);
    }

    [Fact]
    public void EnemiesComeBackAndMoveOnlyOnScreenFour()
    {
        GoTo(2);
        var enemy = tutorial.enemyInstance[0];
        Run(.5f);
        // Away from screen 3 the bomb is gone, and the enemy on screen 2 stays at its spawn point.
        Assert.True(tutorial.bombInstance == null);
        Assert.Equal(new Vector3(-1, 2), enemy.transform.position);

        Object.Destroy(enemy);
        // After respawnTime the slot is still empty. By .2 s later the enemy is back at (-1, 2).
        Run(tutorial.respawnTime);
        Assert.True(tutorial.enemyInstance[0] == null);
        Run(.2f);
        Assert.Equal(new Vector3(-1, 2), tutorial.enemyInstance[0].transform.position);

        tutorial.NextScreen(2);
        tutorial.NextScreen(3);
        enemy = tutorial.enemyInstance[1];
        Run(.5f);
        // On screen 4 the enemy moves off y = 2 but stays within about 2 units of y = 1.
        Assert.InRange(enemy.transform.position.y, 1 - 2.001f, 1 + 2.001f);
        Assert.NotEqual(2, enemy.transform.position.y);

        // On screen 4 they come back two units higher, and move.
        Object.Destroy(enemy);
        // Its replacement appears at y = 4 and, 1.7 s after the destroy, has moved to somewhere
        // between 3.7 and 4.
        Run(1.7f);
        Assert.InRange(tutorial.enemyInstance[1].transform.position.y, 3.7f, 4);
    }

    [Fact]
    public void ScreenThreeGetsItsBombBack()
    {
        GoTo(3);
        Object.Destroy(tutorial.bombInstance);
        Run(2f);
        Assert.True(tutorial.bombInstance == null);
        Run(.2f);
        Assert.Equal(new Vector3(0, 3), tutorial.bombInstance.transform.position);
        // The replacement bomb is back at (0, 3) with its EnemyMovement turned off, so it does not
        // move.
        Assert.False(tutorial.bombInstance.GetComponent<EnemyMovement>().enabled);
    }
}
