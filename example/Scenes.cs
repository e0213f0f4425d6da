/*
 * Registers the game's scenes with the host by build index and name, each with a builder that
 * creates the scene's objects from scratch when Host loads it. Those objects are camera, labels,
 * buttons, box colliders and script components, with the scripts' public fields set to the labels,
 * prefabs and controllers made beside them. Prefabs come from Host.Prefab, so they stay outside
 * the scene until instantiated, and one prefab such as the player's bullet or the smoke is handed
 * to every script that spawns it. The helpers at the end hold the shared steps of naming, placing,
 * tagging and adding colliders.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of Unity's scenes: builds each scene of the build list from the scripts in src/,
/// their public fields wired as Unity's inspector would. Art is left out; sizes are in world units on
/// a screen 20 units high.
/// </summary>
public static class Scenes
{
    public static void Register()
    {
        // AddScene overwrites by index, so a repeated Register call still leaves one entry for
        // each index. Mission End sits at index 14 and builds only a button that loads Menu.
        Host.AddScene(0, "Menu", Menu);
        Host.AddScene(1, "London", London);
        Host.AddScene(2, "Bomber", BomberLevel);
        Host.AddScene(3, "You Lose", YouLose);
        Host.AddScene(14, "Mission End", () => Button<Play>("Menu", p => p.NewGameBtn("Menu")));
    }

    static void Menu()
    {
        Camera();
        var global = Make("GlobalControl").AddComponent<GlobalControl>();
        global.moneyText = Label("Money", "0");
        global.highscore = Label("Highscore", "0");
        Button<Play>("Play", p => p.NewGameBtn("London"));
        Button<Play>("Bomber", p => p.NewGameBtn("Bomber"));
        Button<Exit>("Exit", e => e.NewGameBtn());
    }

    static void London()
    {
        Camera();
        var game = Game();
        var bullet = PlayerBullet();
        var smoke = Effect("Smoke");
        var wingman = Prefab("Wingman", "Ally", 1.5f, true);
        var ally = wingman.AddComponent<AllyPlane>();
        ally.bulletPrefab = bullet;
        ally.smoke = smoke;
        // The wingman spawner sits two units below the player. Its name has no space before Spawn,
        // so the tests' quiet loads, which stop objects whose names end in " Spawn", leave it
        // running.
        var spawners = Make("WingmanSpawnLondon", 0, -8).AddComponent<WingmanSpawnLondon>();
        spawners.wingman = wingman;

        var player = Make("Player", 0, -6);
        Box(player, 1.5f, 1.5f, true);
        player.AddComponent<AudioSource>();
        var ship = player.AddComponent<AxisShipControl>();
        ship.gameController = game;
        ship.spawners = spawners;
        ship.bulletPrefab = bullet;
        ship.smoke = smoke;
        ship.Lives = Make("Lives").AddComponent<Image>();
        ship.bulletPowerup = Make("BulletPowerup").AddComponent<Button>();
        ship.bulletPowerup.enabled = false;

        Make("Background 1").AddComponent<ScrollBackground>();
        Make("Background 2", 0, 20).AddComponent<ScrollBackground>();
        var meteor = Prefab("Meteor_0", "Enemy", 1.5f, false);
        meteor.AddComponent<EnemyPlane>();
        // Every spawner stands at y 12, two units above the top of the screen; the camera at the
        // origin, with half-height 10, shows y -10 to 10.
        Make("Meteor Spawn", 0, 12).AddComponent<WaitSpawn>().enemyPrefab = meteor;
        Make("BulletPlane Spawn", 0, 12).AddComponent<WaitSpawn>().enemyPrefab = BulletPlane(smoke);
        Make("Coin Spawn", 0, 12).AddComponent<CoinSpawn>().coin = Prefab("Coin", "Coins", 1f, false, -3f);
        foreach (var tag in new[] { "BulletPowerUp", "ShieldPowerUp", "WingmanPowerUp" })
        {
            // Each power-up's tag is also its prefab's name, and its spawner is named tag plus "
            // Spawn", which is how the tests reach the prefab. Like coins, power-ups fall 3 units
            // a second by their bodies.
            var spawn = Make(tag + " Spawn", 0, 12).AddComponent<CoinSpawn>();
            spawn.coin = Prefab(tag, tag, 1f, false, -3f);
            spawn.minSpawnDelay = 5f;
            spawn.maxSpawnDelay = 10f;
        }
        Edges();
        Make("MissionCounter").AddComponent<MissionCounter>();
        Button<Pause>("Pause", p => p.OnTap());
    }

    static void BomberLevel()
    {
        Camera();
        var game = Game();
        var bomber = Make("Bomber", 0, -6, "Hellcat Top View");
        Box(bomber, 2f, 2f, false);
        var guns = bomber.AddComponent<Bomber>();
        guns.gameController = game;
        guns.bulletPrefab = PlayerBullet();
        bomber.AddComponent<BomberFollow>().gameController = game;
        Make("BulletPlane Spawn", 0, 12).AddComponent<WaitSpawn>().enemyPrefab = BulletPlane(Effect("Smoke"));
        Edges();
    }

    static void YouLose()
    {
        var facts = Make("FactManager").AddComponent<FactManager>();
        for (int i = 1; i <= 13; i++)
            typeof(FactManager).GetField("fact" + i).SetValue(facts, Label("Fact " + i, "Fact " + i, false));
        Button<Replay>("Replay", r => r.NewGameBtn(""));
        Button<Play>("Menu", p => p.NewGameBtn("Menu"));
    }

    static void Camera()
    {
        var camera = Make("Main Camera", 0, 0, "MainCamera");
        // Tagged MainCamera so that Camera.main finds it; it stands back at z -10 from the z 0
        // plane on which Make puts everything.
        camera.transform.position = new Vector3(0, 0, -10);
        camera.AddComponent<UnityEngine.Camera>();
    }

    static GameControl Game()
    {
        var game = Make("GameControl").AddComponent<GameControl>();
        game.scoreText = Label("Score", "0");
        game.moneyText = Label("Money", "$0");
        game.gameOverText = Label("Game Over", "Game Over", false);
        return game;
    }

    static GameObject PlayerBullet()
    {
        var bullet = Prefab("Bullet", "Bullets", 0.3f, false);
        bullet.AddComponent<Bullet>().explosion = Effect("Explosion");
        return bullet;
    }

    /// <summary>Flies down, shows its warning and fires "Bullet 1" bullets down.</summary>
    static GameObject BulletPlane(GameObject smoke)
    {
        var plane = Prefab("BulletPlane", "BulletPlane", 1.5f, true);
        var guns = plane.AddComponent<BulletPlane>();
        guns.speed = -6f;
        guns.smoke = smoke;
        // Enemy bullets fall at 15 units a second by their bodies alone. The warning comes
        // straight from Host.Prefab, so it has neither body nor collider.
        guns.bulletPrefab = Prefab("Bullet 1", "EnemyBullet", 0.3f, false, -15f);
        guns.warning = Host.Prefab("Warning", "Untagged");
        return plane;
    }

    /// <summary>Smoke and explosions drift down and go; they have no collider.</summary>
    static GameObject Effect(string name)
    {
        var effect = Prefab(name, "Untagged", 0f, false);
        effect.AddComponent<Explosion>();
        return effect;
    }

    /// <summary>
    /// Player's bullets go anywhere above the screen, where wingmen still fire; below it, enemy
    /// bullets, then all but allies, then the rest.
    /// </summary>
    static void Edges()
    {
        // Each edge is 60 units wide. The bullet edge, centred at 44 and 60 high, covers y 14 to
        // 74, beginning four units above the screen top. Below the screen, a falling object meets
        // the enemy-bullet edge (y -12.5 to -11.5) first, then the ally edge at -14, then the
        // solid Shredder at -16.
        Edge<BulletShredder>(44f, 60f, true);
        Edge<EnemyBulletShredder>(-12f, 1f, true);
        Edge<AllyShredder>(-14f, 1f, true);
        Edge<Shredder>(-16f, 1f, false);
    }

    static void Edge<T>(float y, float height, bool trigger) where T : MonoBehaviour, new()
    {
        var edge = Make(typeof(T).Name, 0, y);
        Box(edge, 60f, height, trigger);
        edge.AddComponent<T>();
    }

    static GameObject Make(string name, float x = 0, float y = 0, string tag = "Untagged")
    {
        var made = new GameObject(name) { tag = tag };
        made.transform.position = new Vector3(x, y, 0);
        return made;
    }

    /// <summary>A prefab with a body falling at the given speed and, where size is above 0, a square collider.</summary>
    static GameObject Prefab(string name, string tag, float size, bool trigger, float fall = 0f)
    {
        var prefab = Host.Prefab(name, tag);
        if (size > 0)
            Box(prefab, size, size, trigger);
        // Every prefab gets a body, since Host's physics step moves only objects with a
        // Rigidbody2D. A fall of 0 leaves any motion to the prefab's own scripts.
        prefab.AddComponent<Rigidbody2D>().velocity = new Vector2(0, fall);
        return prefab;
    }

    static void Box(GameObject owner, float width, float height, bool trigger)
    {
        var box = owner.AddComponent<BoxCollider2D>();
        box.size = new Vector2(width, height);
        box.isTrigger = trigger;
    }

    static Text Label(string name, string text, bool enabled = true)
    {
        var label = Make(name).AddComponent<Text>();
        label.text = text;
        label.enabled = enabled;
        return label;
    }

    static void Button<T>(string name, Action<T> click) where T : MonoBehaviour, new()
    {
        var button = Make(name);
        var script = button.AddComponent<T>();
        button.AddComponent<Button>().onClick.AddListener(() => click(script));
    }
}
