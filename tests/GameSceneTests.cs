/*
 * Plays the game scene through Game and checks the scene's jobs: movement bounds, the bullet pool,
 * meteor flight and lifespan, bullet and ship hits, resources, the shop prices and the score text.
 * xUnit builds a new instance for every test, so the constructor restarts scene 1 each time. The
 * Meteor helper brings pooled meteor 0 back at a chosen X. Hit and PickUp then use it to collide
 * the meteor with the ship, or to hand the ship its resource, followed by one run so the result is
 * applied.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game scene's jobs, played through the example's scene.
public class GameSceneTests
{
    public GameSceneTests()
    {
        Game.Start(1);
    }

    static int Bullets() => Game.Pool.Bullets.Count(b => b.gameObject.activeSelf);

    // Meteor 0 back from the pool at world X, level with the ship.
    static MeteorBehaviour Meteor(float x)
    {
        // The meteor is deactivated first so that ReactiveMeteor starts it fresh even if it was
        // already flying.
        Game.Meteors.Meteors[0].gameObject.SetActive(false);
        // The spawner's own X is subtracted so the meteor lands at world X; the ship's Y keeps it
        // on the ship's line.
        Game.Meteors.RepositionMeteor(0, new Vector3(x - Game.Meteors.transform.position.x, Game.Ship.transform.position.y, 0));
        Game.Meteors.ReactiveMeteor(0);
        return Game.Meteors.Meteors[0];
    }

    static void Hit()
    {
        // At X = -9 the meteor overlaps the ship. Each call costs a quarter of the health bar in
        // the tests below.
        Meteor(-9);
        Game.Run("");
    }

    static void PickUp()
    {
        Meteor(-9).SwitchActiveObjects();
        Game.Run("");
    }

    [Fact]
    public void MovingStopsAtTheBounds()
    {
        Game.Run("200 Horizontal=1 Vertical=-1");
        // Holding right and down long enough pins the ship at the corner (15, -10), which is the
        // limit on both axes.
        Assert.Equal(new Vector2(15, -10), (Vector2)Game.Ship.transform.position);
    }

    [Fact]
    public void FireShootsAtItsFrequencyAndBulletsReturnToThePool()
    {
        // With meteors off, no bullet is returned early by a hit, so only lifespan empties the
        // pool.
        Game.Meteors.gameObject.SetActive(false);
        Game.Run("17 Fire");
        var first = Game.Pool.Bullets.Single(b => b.gameObject.activeSelf).transform;
        Assert.True(first.position.x > Game.Pool.SpawnPoint.position.x);
        Game.Run("Fire");
        Assert.Equal(2, Bullets());
        // The sixth shot, at frame 86, finds the pool full.
        Game.Run("68 Fire");
        // The count stops at five, so the pool holds five bullets.
        Assert.Equal(5, Bullets());
        Game.Run("14");
        Assert.Equal(5, Bullets());
        Game.Run("3");
        // Seventeen runs after the pool filled, the first bullet has gone back, leaving four
        // active.
        Assert.False(first.gameObject.activeSelf);
        Assert.Equal(4, Bullets());
    }

    [Fact]
    public void AMeteorSpawnsAtTheSpawnerFliesLeftAndReturnsAfterItsLifespan()
    {
        Game.Ship.SetActive(false);
        MeteorBehaviour meteor = null;
        // The 300-run cap ends the search. If no meteor appears, meteor stays null and the next
        // assertion throws.
        for (var frame = 0; frame < 300 && meteor == null; frame++)
        {
            Game.Run("");
            meteor = Game.Meteors.Meteors.FirstOrDefault(m => m.gameObject.activeSelf);
        }
        Assert.Equal(20, meteor.transform.position.x);
        Assert.InRange(meteor.transform.position.y, -10, 10);
        Game.Run("");
        // Each run moves the meteor 0.1 to the left, from 20 to 19.9.
        Assert.Equal(19.9, meteor.transform.position.x, 3);
        Game.Run("394");
        Assert.True(meteor.gameObject.activeSelf);
        Game.Run("7");
        // Still active after 1 + 394 = 395 runs and gone by 402, so the lifespan falls between
        // those counts.
        Assert.False(meteor.gameObject.activeSelf);
    }

    [Fact]
    public void ABulletTurnsAMeteorIntoItsResourceAndReturnsToThePool()
    {
        // At X = -4 the meteor sits ahead of the ship but clear of it, so only the bullet can
        // reach it.
        var meteor = Meteor(-4);
        Game.Run("Fire");
        Game.Run("15");
        Assert.False(meteor.Meteorite.gameObject.activeSelf);
        Assert.True(meteor.Resource.gameObject.activeSelf);
        Assert.Equal(0, Bullets());
    }

    [Fact]
    public void MeteorsHittingTheShipLowerHealthByTheirDamageAndZeroEndsTheGame()
    {
        for (var hit = 1; hit <= 4; hit++)
        {
            Assert.False(Game.GameOverPanel.activeSelf);
            Hit();
            // After the first hit fillAmount is 0.75, and after the fourth it is 0. The panel
            // check at the top of the loop shows that the game has not ended before then.
            Assert.Equal(1 - hit * 0.25, Game.Health.fillAmount, 3);
        }
        var score = Game.ScoreText.text;
        Game.Run("50");
        Assert.True(Game.GameOverPanel.activeSelf);
        Assert.Equal(0, Time.timeScale);
        // The score text is frozen once the game ends, since 50 further runs leave it unchanged.
        Assert.Equal(score, Game.ScoreText.text);
    }

    [Fact]
    public void PickingUpAResourceRaisesTheResourcesText()
    {
        PickUp();
        Assert.Equal("5", Game.ResourcesText.text);
        Assert.False(Game.Meteors.Meteors[0].Resource.gameObject.activeSelf);
    }

    [Fact]
    public void BuyHealthSpendsThePriceRaisesItAndRepairsOnlyWhenBothAreNeeded()
    {
        PickUp();
        PickUp();
        Game.Run("BuyHealth");
        // At full health BuyHealth spends nothing: 5 + 5 = 10 remains.
        Assert.Equal("10", Game.ResourcesText.text);
        Hit();
        Game.Run("BuyHealth");
        Assert.Equal("0", Game.ResourcesText.text);
        // The repair costs 10, taking resources to 0, and raises the price from 10 to 15.
        Assert.Equal("15", Game.PriceText.text);
        Assert.Equal(1, Game.Health.fillAmount);
        Hit();
        Assert.Equal(0.75, Game.Health.fillAmount, 3);
        Game.Run("BuyHealth");
        // With 0 resources nothing is bought: health stays 0.75 and the price stays 15.
        Assert.Equal(0.75, Game.Health.fillAmount, 3);
        Assert.Equal("15", Game.PriceText.text);
    }

    [Fact]
    public void BuyingAnUpgradeSpendsItsOwnPriceRaisesItAndRepairsNothing()
    {
        PickUp();
        PickUp();
        PickUp();
        Hit();
        Game.Run("BuyCannon");
        // Three pickups give 15, which is the cannon's price, and buying it raises that price to
        // 22. The health price and health do not change.
        Assert.Equal("0", Game.ResourcesText.text);
        Assert.Equal("22", Game.UpgradePriceTexts[0].text);
        Assert.Equal("10", Game.PriceText.text);
        Assert.Equal(0.75, Game.Health.fillAmount, 3);
    }

    [Fact]
    public void TheScoreTextFollowsTimeAlive()
    {
        Game.Run("100");
        // One point per five runs: 100 / 5 = 20 and 150 / 5 = 30.
        Assert.Equal("20", Game.ScoreText.text);
        Game.Run("50");
        Assert.Equal("30", Game.ScoreText.text);
    }
}
