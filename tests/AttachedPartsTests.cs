/*
 * Tests for components that are normally attached in the editor: each test builds them by hand on
 * new GameObjects and drives them through Game. The Pool helper gives a ship its own three-round
 * BulletPooling, borrowing the bullet prefab from the scene's pool, so Game.Start must run before
 * it. Fired then reads how many of that pool's bullets are live.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Parts that the author attached in the editor, attached here as the editor would.
public class AttachedPartsTests
{
    static BulletPooling Pool(GameObject ship)
    {
        var pool = ship.AddComponent<BulletPooling>();
        pool.Ammo = 3;
        pool.BulletPrefab = Game.Pool.BulletPrefab;
        pool.SpawnPoint = ship.transform;
        return pool;
    }

    /// <summary>
    /// Counts pooled bullets whose own GameObject is active, so it measures shots that are still
    /// out rather than shots ever fired.
    /// </summary>
    static int Fired(BulletPooling pool) => pool.Bullets.Count(b => b.gameObject.activeSelf);

    [Fact]
    public void SpaceDealsTenDamageThroughTheShipStatsDataAsset()
    {
        Game.Start(1);
        new GameObject("Debug").AddComponent<Test_Damage>();
        Game.Run("Space");
        Assert.Equal(1 - 10 / Game.Stats.MaxHealth, Game.Health.fillAmount, 3);
    }

    [Fact]
    public void ShipFiresOnSpaceAndShowsItsHealthOnTheSlider()
    {
        Game.Start(1);
        // The scene's ship is switched off so the hand-built Player is the only ship that reacts
        // to Space.
        Game.Ship.SetActive(false);
        // The slider is never handed to the ship, so its later values show that the ship reaches
        // it by its own means.
        var slider = new GameObject("HealthSlider") { tag = "HealthUI" }.AddComponent<Slider>();
        var player = new GameObject("Player") { tag = "Player" };
        var ship = player.AddComponent<Ship>();
        ship.MaxHealth = 50;
        ship.pool = Pool(player);
        player.AddComponent<DataLoader>();
        Game.Run("Space");
        Assert.Equal(1, Fired(ship.pool));
        ship.GetDamage(20);
        // MaxHealth 50 minus 20 damage leaves 30, and 30 / 50 = 0.6.
        Assert.Equal(0.6, slider.value, 3);
        Assert.Contains("GAME OVER!", MenuTests.Printed(() => ship.GetDamage(100)));
        Assert.Equal(0, slider.value);

        var shooting = new GameObject("Gunship").AddComponent<ShipShooting>();
        shooting.pool = Pool(shooting.gameObject);
        // An empty run comes before Space. Only one bullet from this second pool must be live
        // afterwards.
        Game.Run("");
        Game.Run("Space");
        Assert.Equal(1, Fired(shooting.pool));
    }

    [Fact]
    public void DoAndSpawnRebuildExactlyQuantityChildrenAndAddOneAddsOne()
    {
        Game.Start(0);
        var spawner = new GameObject("Spawner").AddComponent<Editor_SpawnThings>();
        spawner.Prefab = new GameObject("Rock");
        spawner.Quantity = 3;
        spawner.Do = true;
        Game.Run("");
        // Setting Do a second time and running again must leave three children, not six, so a
        // rebuild replaces the earlier spawns.
        spawner.Do = true;
        Game.Run("");
        Assert.Equal(3, spawner.transform.childCount);
        spawner.Spawn();
        Assert.Equal(3, spawner.transform.childCount);
        spawner.AddOne();
        Assert.Equal(4, spawner.transform.childCount);
    }

    [Fact]
    public void TheRecordScoreOnlyRises()
    {
        var score = ScriptableObject.CreateInstance<ScoreData>();
        score.SetNewScore(50);
        // A lower score replaces Score but leaves RecordScore at the earlier 50.
        score.SetNewScore(30);
        Assert.Equal(30, score.Score);
        Assert.Equal(50, score.RecordScore);
    }
}
