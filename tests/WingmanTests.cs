/*
 * Two xUnit tests boot the game, load a level, activate a companion found in it, advance engine
 * time, then check the player's health and the companion's exact position; the wingman test also
 * hits it with EnemyFire and counts active kaboom and Ppop objects.
 */
using UnityEngine;
using Xunit;

public class WingmanTests
{
    [Fact]
    public void AWingmanFollowsAndHealsThePlayerAndFallsToEnemyFire()
    {
        Game.Boot();
        Game.Load("Level03");
        var player = Game.Find<PlayerController>();
        var wingman = Game.Find<FAplane>();
        wingman.gameObject.SetActive(true);
        Engine.Run(1.01f);
        Assert.InRange(player.health, 108, 110);
        Engine.Run(1f);
        Assert.Equal(new Vector3(3.6f, 0f, -3f), wingman.transform.position);

        // Three EnemyFire hits must not yet produce a kaboom; only the fourth, after 0.6 seconds,
        // leaves one active.
        Game.Hit(wingman, "EnemyFire", 3);
        Assert.Equal(0, Game.Active("kaboom"));
        Game.Hit(wingman, "EnemyFire");
        Engine.Run(0.6f);
        Assert.Equal(1, Game.Active("kaboom"));
        Assert.Equal(4, Game.Active("Ppop"));
        Game.NoErrors();
    }

    [Fact]
    public void AWingboatRidesThirtyAheadOfThePlayerAtSeaLevel()
    {
        Game.Boot();
        Game.Load("Level05");
        var player = Game.Find<PlayerController>();
        var boat = Game.Find<FAboat>();
        boat.gameObject.SetActive(true);
        Engine.Run(2f);
        Assert.Equal(new Vector3(0f, -11.6f, 30f), boat.transform.position);
        Assert.InRange(player.health, 118, 120);
        Game.NoErrors();
    }
}
