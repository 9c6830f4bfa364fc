// The game's start. Unity cannot run here, so this plays the engine's part with the stand-in in
// stubs/UnityEngine: it builds the scenes as the game's would hold them, runs frames, delivers
// the contacts and clicks that physics and the UI would, and prints what the player sees.
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// A new player: no saved progress.
PlayerPrefs.DeleteAll();
// Clears all objects, pending destroys and coroutines; the lines below build the game scene by
// hand.
SceneManager.LoadScene("Game");

// SoundController.instance stays unset until the first Engine.Step runs this script's Awake.
var sound = Make("SoundController").AddComponent<SoundController>();
sound.efxSource = sound.gameObject.AddComponent<AudioSource>();
Make("Leaderboard").AddComponent<Leaderboard>();
// ScoreBoard.Update writes to the Text on its own object, as nine padded digits.
var score = Make("Score").AddComponent<ScoreBoard>();
var scoreText = score.gameObject.AddComponent<Text>();
var lives = Make("Lives").AddComponent<PlayerLives>();
// Inactive, so its scripts get no Awake or Update until it is switched on, and that switch ends
// the frame loop below.
var panel = Make("GameOver");
panel.SetActive(false);
var panelText = panel.AddComponent<Text>();
var finalScores = panel.AddComponent<FinalScores>();
finalScores.scoreBoard = score.gameObject;
var miss = Make("MissZone").AddComponent<EnemyMiss>();
miss.missed = lives.gameObject;
miss.gameOver = panel;
miss.missSound = new AudioClip("miss");

var explosion = Prefab("Explosion");
explosion.AddComponent<ParticleSystem>().main.duration = 1;
explosion.AddComponent<AutoDestroy>();
var sfx = explosion.AddComponent<ExplodeSfx>();
sfx.explodeSource = explosion.AddComponent<AudioSource>();
sfx.explode = new[] { new AudioClip("boom"), new AudioClip("bang") };
var enemyPrefab = Enemy("Enemy", 100);
var bombPrefab = Enemy("Bomb", 250);
bombPrefab.AddComponent<BombExplode>();
var gemPrefab = Prefab("Gem");
gemPrefab.AddComponent<Gems>();

var enemies = new GameObject[4];
for (int i = 0; i < enemies.Length; i++)
{
    // x = i * 3 - 4.5 gives -4.5, -1.5, 1.5 and 4.5, at heights 6 to 9.
    enemies[i] = Object.Instantiate(enemyPrefab, new Vector3(i * 3 - 4.5f, 6 + i), Quaternion.identity);
}
var bomb = Object.Instantiate(bombPrefab, new Vector3(0, 4), Quaternion.identity);
// A row of gems to collect, each counted when it goes.
for (int i = 0; i < 60; i++)
{
    // x = i % 10 - 5 runs from -5 to 4, so six gems share each column.
    Object.Instantiate(gemPrefab, new Vector3(i % 10 - 5, 9), Quaternion.identity);
}
var ball = Make("Ball", "Ball");

var shown = "";
for (int frame = 0; !panel.activeSelf; frame++)
{
    // Each pass is one 0.05 s frame, so frame 10 comes at 0.55 s and frame 20 at 1.05 s.
    Engine.Step(.05f);
    if (frame == 10)
    {
        bomb.SendMessage("OnCollisionEnter2D", new Collision2D(ball));
    }
    if (frame == 20)
    {
        // EnemyTests expects a ball hit to stop an enemy where it is.
        enemies[1].SendMessage("OnCollisionEnter2D", new Collision2D(ball));
    }
    for (int i = 0; i < enemies.Length; i++)
    {
        // The implicit bool skips cleared slots and destroyed enemies; clearing the slot reports
        // each enemy only once.
        if (enemies[i] && enemies[i].transform.position.y < -5)
        {
            miss.gameObject.SendMessage("OnTriggerEnter2D", enemies[i].GetComponent<Collider2D>());
            enemies[i] = null;
        }
    }
    var status = $"Score {scoreText.text}   Lives {lives.currentLives}";
    if (status != shown)
    {
        // Assigning shown inside the string means a line prints only when score or lives change.
        System.Console.WriteLine($"{Time.time,5:0.00}s  {shown = status}");
    }
}
// One more frame lets the panel's scripts, now active, awake, start and update before its text is
// read.
Engine.Step(.05f);
System.Console.WriteLine("\nGame over:\n" + panelText.text);
finalScores.UpdateHighScore();
Engine.Step(.05f);
System.Console.WriteLine(panelText.text);
// The indexer throws KeyNotFoundException if no score was reported under this id.
System.Console.WriteLine("Leaderboard received: " + string.Join(", ", Social.reported[GPGSIds.leaderboard_king_of_sling_leaderboard]));

// LoadScene leaves PlayerPrefs alone, so what the game stored carries into the shop.
SceneManager.LoadScene("Menu");
var shop = Make("Shop").AddComponent<CustomizeWeapon>();
shop.description = Make("Description").AddComponent<Text>();
shop.acorn = Make("Acorn");
shop.bowling = Make("Bowling");
shop.sniper = Make("Sniper");
shop.acorn.AddComponent<Image>();
shop.bowling.AddComponent<Image>();
shop.sniper.AddComponent<Image>();
shop.bowlingLock = Make("BowlingLock");
shop.sniperLock = Make("SniperLock");
var gems = Make("GemBoard").AddComponent<Text>();
gems.gameObject.AddComponent<GemBoard>();
Shop();
shop.UnlockWeapon(1);
System.Console.WriteLine("\nUnlock the bowling ball:");
Shop();

void Shop()
{
    Engine.Step(.05f);
    System.Console.WriteLine($"Gems {gems.text}   Bowling ball locked: {shop.bowlingLock.activeSelf}\n{shop.description.text}");
}

static GameObject Make(string name, string tag = "Untagged")
{
    return new GameObject(name) { tag = tag };
}

static GameObject Prefab(string tag)
{
    var prefab = Make(tag, tag);
    prefab.SetActive(false);
    return prefab;
}

// Not static: it captures explosion, so the compiler rejects any call placed before that variable
// is assigned.
GameObject Enemy(string tag, int points)
{
    var prefab = Prefab(tag);
    prefab.AddComponent<Rigidbody2D>();
    prefab.AddComponent<Collider2D>();
    prefab.AddComponent<EnemyMovement>();
    prefab.AddComponent<Explode>().enemyExplosion = explosion;
    prefab.AddComponent<Points>().points = points;
    return prefab;
}
