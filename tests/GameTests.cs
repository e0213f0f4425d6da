/*
 * Drives the example scenes through Host one frame at a time and checks what the game scripts
 * leave behind: objects in the scene, values in PlayerPrefs and the active scene's name. Each test
 * begins through Load, which resets the static state that Host, Time and PlayerPrefs keep from one
 * test to the next; that shared state is also why the assembly turns off parallel test runs.
 * Frames here are 1/60 second, so s seconds is s×60 frames. Finger positions are pixels on the
 * stub camera's 1080 by 1920 screen.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>One test a job, through the scenes of example/ as the program plays them.</summary>
public class GameTests
{
    static GameTests()
    {
        // Points PlayerPrefs at a temporary file before any test runs. PlayerPrefs reads the
        // variable on every call, so every later read and write goes to that file.
        Environment.SetEnvironmentVariable("UNITY_PLAYERPREFS", Path.Combine(Path.GetTempPath(), "game-tests-playerprefs.txt"));
        Scenes.Register();
    }

    /// <summary>Loads a scene from empty PlayerPrefs but the given ones; quiet stops its spawners.</summary>
    static void Load(string scene, bool quiet = true, params (string key, int value)[] prefs)
    {
        // Time.timeScale outlasts a scene load, so a test that paused would leave the next one
        // frozen without this reset. The finger and the quit flag are reset for the same reason.
        Time.timeScale = 1f;
        Host.Lift();
        Host.quit = false;
        PlayerPrefs.DeleteAll();
        foreach (var (key, value) in prefs)
            PlayerPrefs.SetInt(key, value);
        Host.Load(scene);
        // Host.Load has already built the scene, so the spawners stop before their first frame and
        // before any Start. Each spawner object carries a single script, which is the one
        // disabled. WingmanSpawnLondon does not match " Spawn" and keeps running.
        foreach (var spawner in Host.Objects.Where(o => quiet && o.name.EndsWith(" Spawn")))
            spawner.GetComponent<MonoBehaviour>().enabled = false;
    }

    static void Run(float seconds)
    {
        for (int i = 0; i < Math.Round(seconds * 60); i++)
            Host.Frame(1f / 60);
    }

    /// <summary>Holds the finger at a pixel point, moving it a pixel each frame.</summary>
    static void Drag(float x, float y, float seconds)
    {
        Host.Down(new Vector2(x, y));
        for (int i = 0; i < Math.Round(seconds * 60); i++)
        {
            // x alternates between x and x + 1 pixel. The first frame sees phase Began, Host turns
            // it Stationary at the frame's end, and each later Move reports Moved, so the finger
            // counts as moving without drifting. The finger stays down until the next Load lifts
            // it.
            Host.Move(new Vector2(x + i % 2, y));
            Host.Frame(1f / 60);
        }
    }

    static IEnumerable<GameObject> Named(string name) => Host.Objects.Where(o => o.name == name);
    static GameObject One(string name) => Named(name).Single();
    static T Find<T>(string name) where T : Component => One(name).GetComponent<T>();
    static string Shown(string name) => Find<Text>(name).text;
    static string Scene => SceneManager.GetActiveScene().name;
    static AxisShipControl Ship => Find<AxisShipControl>("Player");
    static Vector3 At(string name) => One(name).transform.position;

    static GameObject Put(GameObject prefab, Vector3 at) => UnityEngine.Object.Instantiate(prefab, at, Quaternion.identity);
    static GameObject Pickup(string tag) => Find<CoinSpawn>(tag + " Spawn").coin;
    static GameObject Meteor => Find<WaitSpawn>("Meteor Spawn").enemyPrefab;
    static GameObject EnemyBullet => Find<WaitSpawn>("BulletPlane Spawn").enemyPrefab.GetComponent<BulletPlane>().bulletPrefab;

    [Fact]
    public void LevelStartSavesTheSceneAndUsesOneOfEachBoughtItem()
    {
        Load("London", true, ("BulletAmount", 2), ("MultiplierAmount", 1));
        Run(0.1f);
        Assert.Equal("London", PlayerPrefs.GetString("LastScene"));
        Assert.Equal(1, PlayerPrefs.GetInt("BulletAmount"));
        Assert.Equal(0, PlayerPrefs.GetInt("MultiplierAmount"));
        Assert.True(Ship.boughtBullet && Find<Button>("BulletPowerup").enabled);

        Load("London");
        Run(0.1f);
        Assert.Equal(0, PlayerPrefs.GetInt("BulletAmount"));
        Assert.Equal(0, PlayerPrefs.GetInt("MultiplierAmount"));
        Assert.False(Ship.boughtBullet || Find<Button>("BulletPowerup").enabled);
    }

    [Fact]
    public void ThePlaneFollowsAMovingFinger()
    {
        Load("London");
        // Pixel (810, 1440) maps at 20/1920 units a pixel to world ((810-540)×20/1920,
        // (1440-960)×20/1920) = (2.8125, 5). The ranges allow for Drag's one-pixel wiggle.
        Drag(810, 1440, 1f);
        Assert.InRange(At("Player").x, 2.7f, 2.9f);
        Assert.InRange(At("Player").y, 4.9f, 5.1f);
    }

    [Fact]
    public void FiringGivesABulletAndSmokeEachReloadAndABoughtUpgradeASecondShot()
    {
        Load("London");
        Drag(540, 400, 1.1f);
        Assert.Single(Named("Bullet(Clone)"));
        Assert.Single(Named("Smoke(Clone)"));

        Load("London", true, ("BulletAmount", 1));
        Drag(540, 400, 1.1f);
        Assert.Equal(2, Named("Bullet(Clone)").Count());
        Assert.Equal(2, Named("Smoke(Clone)").Count());
    }

    [Fact]
    public void ABulletThatHitsAMeteorScores()
    {
        Load("London");
        // The meteor and bullet prefabs have no fall of their own, so only their scripts move
        // them. Their 1.5 and 0.3 boxes overlap once the centres are under (1.5+0.3)/2 = 0.9 units
        // apart.
        Put(Meteor, new Vector3(3, 4, 0));
        Put(Find<AxisShipControl>("Player").bulletPrefab, new Vector3(3, 0, 0));
        Run(0.3f);
        Assert.Empty(Named("Meteor_0(Clone)"));
        Assert.NotEmpty(Named("Explosion(Clone)"));
        Assert.Equal("1", Shown("Score"));
        Assert.Equal(1, PlayerPrefs.GetInt("Highscore"));
    }

    [Fact]
    public void CoinsAddMoneyFourAtATimeWithTheMultiplier()
    {
        Load("London");
        // A coin put on the player overlaps it at once, because their 1 and 1.5 boxes overlap
        // while centres are under 1.25 apart. The nine more coins take the money from 1 to 10.
        Put(Pickup("Coin"), At("Player"));
        Run(0.1f);
        Assert.Equal("$1", Shown("Money"));
        for (int i = 0; i < 9; i++)
            Put(Pickup("Coin"), At("Player"));
        Run(0.1f);
        Assert.Equal("$10", Shown("Money"));
        Assert.Equal(10, PlayerPrefs.GetInt("PlayerMoney"));

        Load("London", true, ("MultiplierAmount", 1));
        Put(Pickup("Coin"), At("Player"));
        Run(0.1f);
        Assert.Equal("$4", Shown("Money"));
    }

    [Fact]
    public void RapidFireShootsEveryTenthOfASecondForFortyShots()
    {
        Load("London");
        Put(Pickup("BulletPowerUp"), At("Player"));
        Drag(540, 400, 0.6f);
        Assert.True(Ship.gunPowerUp);
        Assert.Equal(5, Named("Bullet(Clone)").Count());
        Drag(540, 400, 4.2f);
        Assert.False(Ship.gunPowerUp);
    }

    [Fact]
    public void TheShieldIsShownAndTakesOneHit()
    {
        Load("London");
        Put(Pickup("ShieldPowerUp"), At("Player"));
        Run(0.1f);
        Assert.True(Find<Image>("Lives").enabled);
        Put(Meteor, At("Player"));
        Run(0.1f);
        Assert.Equal("London", Scene);
        Assert.False(Find<Image>("Lives").enabled);
        Put(Meteor, At("Player"));
        Run(0.1f);
        Assert.Equal("You Lose", Scene);
    }

    [Fact]
    public void WingmenComeInPairsDestroyEnemiesTheyTouchAndGoAfterEightSeconds()
    {
        Load("London");
        Put(Pickup("WingmanPowerUp"), At("Player"));
        Run(0.1f);
        var wingmen = Named("Wingman(Clone)").ToList();
        Assert.Equal(2, wingmen.Count);
        Assert.Empty(Named("Bullet(Clone)"));
        Put(Meteor, wingmen[1].transform.position);
        Run(0.1f);
        Assert.Empty(Named("Meteor_0(Clone)"));
        Assert.Equal("0", Shown("Score"));
        // From the pickup, 0.1 + 0.1 + 0.9 + 6.8 = 7.9 seconds pass with both wingmen still there;
        // by 8.1 seconds both are gone.
        Run(0.9f);
        Assert.Equal(6, Named("Bullet(Clone)").Count());
        Run(6.8f);
        Assert.Equal(2, Named("Wingman(Clone)").Count());
        Run(0.2f);
        Assert.Empty(Named("Wingman(Clone)"));
    }

    [Fact]
    public void DeathShowsOneFactAndReplayLoadsTheLastScene()
    {
        Load("London");
        Put(Meteor, At("Player"));
        Run(0.1f);
        Assert.Equal("You Lose", Scene);
        Assert.Single(Host.Objects, o => o.name.StartsWith("Fact ") && o.GetComponent<Text>().enabled);
        Host.Click(Find<Button>("Replay"));
        Run(0.1f);
        Assert.Equal("London", Scene);
    }

    [Fact]
    public void EnemiesComeAfterFiveSecondsThenMoreAndPassThroughOneAnother()
    {
        Load("London", false);
        // With the player destroyed, no enemy can end the level, so the spawners run undisturbed
        // for 8.3 seconds.
        UnityEngine.Object.Destroy(One("Player"));
        Run(4.9f);
        Assert.Empty(Named("Meteor_0(Clone)"));
        Run(3.4f);
        Assert.True(Named("Meteor_0(Clone)").Count() >= 2);

        Load("London");
        Put(Meteor, new Vector3(3, 4, 0));
        Put(Meteor, new Vector3(3, 4, 0));
        Run(0.5f);
        // Both meteors fall from y 4 to y 1 in 30 frames, so meteors overlapping each other
        // survive their contact.
        Assert.Equal(new[] { 1f, 1f }, Named("Meteor_0(Clone)").Select(m => (float)Math.Round(m.transform.position.y, 1)));
    }

    [Fact]
    public void TheBulletPlaneWarnsBelowAndFiresDown()
    {
        Load("London");
        Put(Find<WaitSpawn>("BulletPlane Spawn").enemyPrefab, new Vector3(3, 12, 0));
        Run(1f / 60);
        Assert.Equal(1.5f, At("Warning(Clone)").y, 3);
        var bullets = Named("Bullet 1(Clone)").ToList();
        Assert.Equal(2, bullets.Count);
        float y = bullets[0].transform.position.y;
        Run(1f / 60);
        Assert.True(bullets[0].transform.position.y < y);
    }

    [Fact]
    public void EachShredderRemovesWhatItNamesAndLeavesTheRest()
    {
        Load("London");
        var bullet = Ship.bulletPrefab;
        var wingman = Find<WingmanSpawnLondon>("WingmanSpawnLondon").wingman;
        // Each object is put on an edge: a coin on the bullet edge, a player bullet on the
        // enemy-bullet edge and a wingman on the ally edge must survive, while the rest must go.
        // The explosion at the origin is far from every edge, so only its own script can remove
        // it, between 0.45 and 0.55 seconds.
        var kept = new[] { Put(Pickup("Coin"), At("BulletShredder")), Put(bullet, At("EnemyBulletShredder")), Put(wingman, At("AllyShredder")) };
        var gone = new[] { Put(bullet, At("BulletShredder")), Put(EnemyBullet, At("EnemyBulletShredder")), Put(Pickup("Coin"), At("AllyShredder")), Put(Meteor, At("Shredder")) };
        var explosion = Put(bullet.GetComponent<Bullet>().explosion, new Vector3(0, 0, 0));
        Run(0.45f);
        Assert.All(kept, o => Assert.Contains(o, Host.Objects));
        Assert.All(gone, o => Assert.DoesNotContain(o, Host.Objects));
        Assert.Contains(explosion, Host.Objects);
        Run(0.1f);
        Assert.DoesNotContain(explosion, Host.Objects);
        Run(3.5f);
        Assert.InRange(At("Background 1").y, 19f, 20f);
    }

    [Fact]
    public void TheMissionEndsAfterTwentySeconds()
    {
        Load("London");
        // 19.9 seconds is 1194 frames and the next 0.2 seconds is 12 more, so the switch must come
        // between frame 1194 and frame 1206.
        Run(19.9f);
        Assert.Equal("London", Scene);
        Run(0.2f);
        Assert.Equal("Mission End", Scene);
    }

    [Fact]
    public void PauseStopsGameTime()
    {
        Load("London");
        Host.Click(Find<Button>("Pause"));
        Run(1f);
        Assert.Equal(0f, At("Background 1").y);
        Assert.Equal(0f, Find<MissionCounter>("MissionCounter").elapsedTime);
    }

    [Fact]
    public void TheBomberTakesNineHitsAndDiesOnTheTenthOrOnAnEnemysTrigger()
    {
        Load("Bomber");
        for (int i = 0; i < 9; i++)
            Put(EnemyBullet, At("Bomber"));
        Run(0.1f);
        Assert.Equal("Bomber", Scene);
        Put(EnemyBullet, At("Bomber"));
        Run(0.1f);
        Assert.Equal("You Lose", Scene);

        Load("Bomber");
        // A new GameObject joins the scene at once. This one carries the bomber's own tag and a
        // default 1-unit trigger box on the bomber, and its touch must not end the level, while
        // the enemy plane's trigger must.
        var own = new GameObject("Escort") { tag = "Hellcat Top View" };
        own.transform.position = At("Bomber");
        own.AddComponent<BoxCollider2D>().isTrigger = true;
        Run(0.1f);
        Assert.Equal("Bomber", Scene);
        Put(Find<WaitSpawn>("BulletPlane Spawn").enemyPrefab, At("Bomber"));
        Run(0.1f);
        Assert.Equal("You Lose", Scene);
    }

    [Fact]
    public void TheMenuAddsTheRunsMoneyOnceKeepsTheBestScoreAndPlaysOrQuits()
    {
        Load("Menu", true, ("AllMoney", 5), ("PlayerMoney", 3), ("Highscore", 7), ("HighestScore", 4));
        Run(0.1f);
        // AllMoney 5 plus PlayerMoney 3 gives 8, and the higher of Highscore 7 and HighestScore 4
        // is shown. The second menu load shows 8 again, so the run's money is added only once.
        Assert.Equal(("8", "7"), (Shown("Money"), Shown("Highscore")));
        Host.Load("Menu");
        Run(0.1f);
        Assert.Equal(("8", "7"), (Shown("Money"), Shown("Highscore")));
        Assert.Equal(8, PlayerPrefs.GetInt("AllMoney"));

        // Exit reaches Application.Quit, which sets Host.quit. Host.Click does not check quit, so
        // the Play click that follows still runs.
        Host.Click(Find<Button>("Exit"));
        Assert.True(Host.quit);
        Host.Click(Find<Button>("Play"));
        Run(0.1f);
        Assert.Equal("London", Scene);
    }
}
