/*
 * Checks what follows when targets are destroyed or hit: explosion copies, the score, which
 * contacts set bombs off, and fire that follows its object. Each target carries Explode,
 * BombExplode and 10 points.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExplosionTests : Scene
{
    readonly GameObject explosionPrefab;
    /// <summary>
    /// The prefab shares this array, so a copy's clip can be checked against it.
    /// </summary>
    readonly AudioClip[] clips = { new AudioClip("boom"), new AudioClip("bang") };
    readonly Text score;

    public ExplosionTests()
    {
        score = Add<Text>();
        explosionPrefab = new GameObject();
        Add<SoundController>().efxSource = score.gameObject.AddComponent<AudioSource>();
        score.gameObject.AddComponent<ScoreBoard>();
        explosionPrefab.SetActive(false);
        explosionPrefab.AddComponent<ParticleSystem>().main.duration = 2;
        explosionPrefab.AddComponent<AutoDestroy>();
        var sfx = explosionPrefab.AddComponent<ExplodeSfx>();
        sfx.explode = clips;
        sfx.explodeSource = explosionPrefab.AddComponent<AudioSource>();
    }

    Explode Target(string tag)
    {
        var explode = Add<Explode>(tag);
        explode.transform.position = new Vector3(3, 4);
        explode.gameObject.AddComponent<Points>().points = 10;
        explode.gameObject.AddComponent<BombExplode>();
        explode.enemyExplosion = explosionPrefab;
        return explode;
    }

    [Fact]
    public void DestroyedEnemiesAndGemsExplodeAndScore()
    {
        Explode enemy = Target("Enemy"), gem = Target("Gem"), cloud = Target("Cloud");
        Engine.Step(.05f);
        foreach (var target in new[] { enemy, gem, cloud })
        {
            target.gameObject.SendMessage("DestroyEnemy");
        }
        Engine.Step(.05f);
        // Two of the three targets scored 10 each, giving 20 padded to nine digits.
        Assert.Equal("000000020", score.text);
        Assert.Same(explosionPrefab, cloud.enemyExplosion);
        // The enemy's field is expected to name the live copy, placed at the target's x.
        var explosion = enemy.enemyExplosion;
        Assert.True(explosion.activeSelf);
        Assert.Equal(3, explosion.transform.position.x);

        // The copy plays one of its clips on its own source, and goes 0.1 s before its particles end.
        var source = explosion.GetComponent<AudioSource>();
        Assert.Contains(source.clip, clips);
        Assert.True(source.isPlaying);
        // Run(1.85) takes 37 steps of 0.05 s, and Run(.1) takes two more.
        Run(1.85f);
        Assert.False(explosion == null);
        Run(.1f);
        Assert.True(explosion == null);
    }

    [Fact]
    public void ABombExplodesOnlyOnABallHitOrAnExplosion()
    {
        Explode bomb = Target("Bomb"), hit = Target("Bomb"), caught = Target("Bomb");
        Engine.Step(.05f);
        // The bomb gets a ball as a trigger and an explosion as a collision, and must survive
        // both.
        bomb.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Ball"));
        bomb.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = "Explosion" }));
        // These are the pairings expected to set a bomb off: a ball collision and an explosion
        // trigger.
        hit.gameObject.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = "Ball" }));
        caught.gameObject.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Explosion"));
        Engine.Step(.05f);
        Assert.False(bomb == null);
        Assert.True(hit == null && caught == null);
        Assert.True(hit.enemyExplosion.activeSelf);
        Assert.Equal("000000020", score.text);
    }

    [Fact]
    public void IgnitedFireFollowsItsObjectAndGoesWithIt()
    {
        var bomb = Target("Bomb");
        bomb.fire = explosionPrefab;
        // Ignite is expected to swap fire for a copy that follows the bomb, as the next lines
        // check.
        bomb.Ignite();
        var fire = bomb.fire;
        bomb.transform.position = new Vector3(-1, 0);
        Assert.Equal(-1, fire.transform.position.x);

        // The engine removes children with their parent at the end of the step.
        Object.Destroy(bomb.gameObject);
        Engine.Step(.05f);
        Assert.True(fire == null);
        Assert.False(explosionPrefab == null);
    }
}
