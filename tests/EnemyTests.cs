/*
 * Checks enemy movement and the miss zone by stepping frames by hand and sending the contacts that
 * physics would, on enemies built by Scene.Enemy with only a body, a collider and EnemyMovement.
 */
using UnityEngine;
using Xunit;

public class EnemyTests : Scene
{
    [Fact]
    public void AnEnemyGoesDownItsOwnAxisAndSwaysWithinMagnitude()
    {
        var enemy = Enemy();
        // Turned 90 degrees, so its down axis is +x and it sways along y.
        enemy.transform.rotation = new Quaternion(0, 0, .70710678f, .70710678f);
        enemy.transform.position = new Vector3(0, 5);
        var body = enemy.GetComponent<Rigidbody2D>();
        // The assertions expect the spin to halve each frame: 80, then 40, then 20.
        body.angularVelocity = 80;
        Engine.Step(.05f);
        Assert.Equal(40, body.angularVelocity);
        Engine.Step(.05f);
        Assert.Equal(20, body.angularVelocity);

        // For 18 more frames y must stay within 2 of its start of 5.
        for (int i = 0; i < 18; i++)
        {
            Engine.Step(.05f);
            Assert.InRange(enemy.transform.position.y, 2.999f, 7.001f);
        }
        // Speed 2 for 20 frames of 0.05 s.
        Assert.Equal(2, enemy.transform.position.x, 3);
    }

    [Fact]
    public void EnemiesAndBombsPassThroughAndABallHitEndsThePath()
    {
        // The first enemy is then hit by another enemy, a bomb and a ball, in that order.
        GameObject enemy = Enemy(), other = Enemy(), bomb = Enemy("Bomb"), ball = Add<Collider2D>("Ball").gameObject;
        Engine.Step(.05f);
        foreach (var hit in new[] { other, bomb, ball })
        {
            enemy.SendMessage("OnCollisionEnter2D", new Collision2D(hit));
        }
        var collider = enemy.GetComponent<Collider2D>();
        // Ignored pairs are expected with the other enemy and the bomb but not with the ball; the
        // stub stores each pair both ways.
        Assert.True(Physics2D.GetIgnoreCollision(collider, other.GetComponent<Collider2D>()));
        Assert.True(Physics2D.GetIgnoreCollision(collider, bomb.GetComponent<Collider2D>()));
        Assert.False(Physics2D.GetIgnoreCollision(collider, ball.GetComponent<Collider2D>()));
        // The other enemy received no message itself, yet its moveFlag must be true.
        Assert.True(other.GetComponent<EnemyMovement>().moveFlag);

        var position = enemy.transform.position;
        Engine.Step(.05f);
        // After the ball hit, the enemy must not move on the next step.
        Assert.Equal(position, enemy.transform.position);
    }

    [Fact]
    public void AMissedEnemyCostsALifeAndGameOverShowsAtZero()
    {
        var sound = Add<SoundController>();
        sound.efxSource = sound.gameObject.AddComponent<AudioSource>();
        var miss = Add<EnemyMiss>();
        var lives = miss.gameObject.AddComponent<PlayerLives>();
        miss.missed = miss.gameObject;
        miss.gameOver = new GameObject();
        miss.gameOver.SetActive(false);
        miss.missSound = new AudioClip("miss");
        var enemies = new[] { Enemy(), Enemy(), Enemy(), Enemy() };
        Engine.Step(.05f);

        // Knocked loose by a ball: no life lost, nothing removed.
        enemies[3].GetComponent<EnemyMovement>().moveFlag = false;
        // Enemy 3 goes first, then enemy 0, which was left untouched and is the one expected to
        // cost a life.
        foreach (var i in new[] { 3, 0 })
        {
            miss.gameObject.SendMessage("OnTriggerEnter2D", enemies[i].GetComponent<Collider2D>());
        }
        Engine.Step(.05f);
        Assert.Equal(2, lives.currentLives);
        Assert.True(enemies[0] == null);
        Assert.False(enemies[3] == null);
        Assert.Same(miss.missSound, sound.efxSource.clip);
        Assert.True(sound.efxSource.isPlaying);

        // Lives go to 1 with no panel yet; the next miss takes them to 0 and shows it.
        miss.gameObject.SendMessage("OnTriggerEnter2D", enemies[1].GetComponent<Collider2D>());
        Assert.False(miss.gameOver.activeSelf);
        miss.gameObject.SendMessage("OnTriggerEnter2D", enemies[2].GetComponent<Collider2D>());
        Assert.True(miss.gameOver.activeSelf);
    }
}
