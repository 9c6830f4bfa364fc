using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static, so the tests run one at a time, each in a new scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Scene
{
    protected Scene()
    {
        SceneManager.LoadScene("Test");
        PlayerPrefs.DeleteAll();
        Social.reported.Clear();
    }

    protected static T Add<T>(string tag = "Untagged") where T : Component, new()
    {
        return new GameObject(tag) { tag = tag }.AddComponent<T>();
    }

    protected static GameObject Enemy(string tag = "Enemy")
    {
        var enemy = Add<Rigidbody2D>(tag).gameObject;
        enemy.AddComponent<Collider2D>();
        enemy.AddComponent<EnemyMovement>();
        return enemy;
    }

    protected static void Run(float seconds)
    {
        for (float t = .001f; t < seconds; t += .05f)
        {
            Engine.Step(.05f);
        }
    }
}
