/*
 * Checks the scenery scripts (bullets, barriers, clouds and the floating points text), each on a
 * bare object, with contacts sent by hand and time advanced by Run.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SceneryTests : Scene
{
    [Fact]
    public void ABulletFreezesAtABarrierAndPassesThroughEnemies()
    {
        var body = Add<Rigidbody2D>();
        var bullet = body.gameObject;
        bullet.AddComponent<Collider2D>();
        bullet.AddComponent<Bullet>();
        var enemy = Add<Collider2D>("Enemy");
        body.velocity = new Vector3(0, 9);
        Engine.Step(.05f);
        // The physics step has already bounced it off the enemy.
        body.velocity = new Vector3(0, -3);
        bullet.SendMessage("OnCollisionEnter2D", new Collision2D(enemy.gameObject));
        Assert.True(Physics2D.GetIgnoreCollision(bullet.GetComponent<Collider2D>(), enemy));
        Assert.Equal(RigidbodyConstraints2D.None, body.constraints);
        // The velocity from before the bounce must be restored, so the enemy does not turn the
        // bullet.
        Assert.Equal(new Vector3(0, 9), body.velocity);

        bullet.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = "Barrier" }));
        Assert.Equal(RigidbodyConstraints2D.FreezeAll, body.constraints);
        // Run(1.4) is 28 steps and Run(.2) is four more, so the bullet must go between 1.4 and 1.6
        // s after freezing.
        Run(1.4f);
        Assert.False(bullet == null);
        Run(.2f);
        Assert.True(bullet == null);
    }

    [Fact]
    public void ABarrierRemovesAnythingButACloud()
    {
        var barrier = Add<BarrierDestroy>().gameObject;
        Collider2D cloud = Add<Collider2D>("Cloud"), ball = Add<Collider2D>("Ball");
        barrier.SendMessage("OnTriggerEnter2D", cloud);
        barrier.SendMessage("OnTriggerEnter2D", ball);
        Run(1.4f);
        Assert.False(ball == null);
        Run(.2f);
        Assert.True(ball == null);
        Assert.False(cloud == null);
    }

    [Fact]
    public void CloudsDriftRightAndWrapAtTheRightBarrier()
    {
        var cloud = Add<CloudMovement>("Cloud").gameObject;
        Engine.Step(.05f);
        // One 0.05 s step moved it 0.0025 to 0.005, a drift of 0.05 to 0.1 a second.
        Assert.InRange(cloud.transform.position.x, .0025f, .005f);
        cloud.SendMessage("OnTriggerEnter2D", Add<Collider2D>("Barrier"));
        cloud.SendMessage("OnTriggerEnter2D", Add<Collider2D>("BarrierRight"));
        // The range is the earlier one less 16, so the wrap moves the cloud 16 units left.
        Assert.InRange(cloud.transform.position.x, -15.9975f, -15.995f);
    }

    [Fact]
    public void ThePointsPopupFloatsUpAndFadesAfterItsWait()
    {
        var text = Add<Text>();
        text.gameObject.AddComponent<Fade>();
        text.gameObject.AddComponent<FloatUp>().speed = .5f;
        Engine.Step(.05f);
        Assert.Equal(.5f, text.transform.position.y);
        // After five steps (0.25 s) the text must still be fully opaque; by 0.75 s it is about
        // half faded, and by 1.35 s it is gone.
        Run(.2f);
        Assert.Equal(1, text.color.a);
        Run(.5f);
        Assert.InRange(text.color.a, .45f, .6f);
        Run(.6f);
        Assert.True(text.color.a <= 0);
    }
}
