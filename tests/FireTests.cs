/*
 * Checks when each enemy kind fires by counting active pooled objects by name with Game.Active and
 * by reading isPlaying on effect members. Some shots are set off by SendMessage naming the firing
 * method. Others must come from the object itself while Engine.Run advances the clock. The first
 * test moves through Level07, Level06 and Level05, because whether the same method fires depends
 * on the level. The rest cover convoy shields, boat sides, rocket homing and fireball lifetime
 * across pool reuse.
 */
using UnityEngine;
using Xunit;

public class FireTests
{
    [Fact]
    public void EnemiesFireOnTheirEventsAndTurretsOnTheirOwn()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform hades = Game.Spawn("BadGuys", "AlienHades", new Vector3(0f, 20f, 40f));
        Engine.Frame();
        // One fire gives one bolt, which is expected to be gone again after 1.1 seconds.
        hades.gameObject.SendMessage("fire");
        Assert.Equal(1, Game.Active("EnemyBolt"));
        Engine.Run(1.1f);
        Assert.Equal(0, Game.Active("EnemyBolt"));

        Transform general = Game.Spawn("BadGuys", "alienGen", new Vector3(0f, 0f, 60f));
        Engine.Frame();
        general.gameObject.SendMessage("fireOne");
        general.gameObject.SendMessage("fireTwo");
        Assert.Equal(2, Game.Active("EnemyBolt"));
        Assert.Equal(2, Game.Active("EnemyMuzzleFlash1"));

        Transform dogfight = Game.Spawn("BadGuys", "SetPieceDG1", Vector3.zero);
        dogfight.gameObject.SendMessage("shootGo");
        Assert.True(dogfight.GetComponent<typhoonDGscript>().cannon.isPlaying);
        dogfight.gameObject.SendMessage("shootNo");
        Assert.False(dogfight.GetComponent<typhoonDGscript>().shots.isPlaying);

        Game.Load("Level06");
        general = Game.Spawn("BadGuys", "alienGen", new Vector3(0f, 0f, 60f));
        // In Level06 the same fireOne is expected to leave no active bolt at all.
        general.gameObject.SendMessage("fireOne");
        Assert.Equal(0, Game.Active("EnemyBolt"));
        Transform turret = Game.Spawn("GoodGuys", "TerrainTurret", new Vector3(-45f, -12f, 179f));
        // No message is sent to the turret, so the three bolts within 2.5 seconds must come from
        // its own timing.
        Engine.Run(2.5f);
        Assert.Equal(3, Game.Active("EnemyBolt"));

        Game.Load("Level05");
        Transform escort = Game.Spawn("BadGuys", "SciFi_Ship_Escort-FBX", new Vector3(0f, 0f, 40f));
        escort.gameObject.SendMessage("fireOne");
        Assert.Equal(1, Game.Active("EnemyBolt"));
        Transform cannon = Game.Spawn("BadGuys", "CanonLaser", Vector3.zero);
        cannon.gameObject.SendMessage("fire");
        Assert.True(cannon.GetComponent<FireBallCannon>().fireball.isPlaying);
        Game.NoErrors();
    }

    [Fact]
    public void ConvoyEnginesFireOnlyOnceTheirShieldIsDown()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform engine = Game.Spawn("BadGuys", "Alien convoy Engine", new Vector3(0f, 0f, 40f));
        var script = engine.GetComponent<alienCEngineScript>();
        Engine.Run(1f);
        Assert.Equal(0, Game.Active("EnemyBolt"));
        // A full second passes without a bolt before shielddown. After it, two bolts and both shot
        // effects are expected within 0.6 seconds.
        script.shielddown();
        Engine.Run(0.6f);
        Assert.Equal(2, Game.Active("EnemyBolt"));
        Assert.True(script.shotpop1.isPlaying && script.shotpop2.isPlaying);
        Game.NoErrors();
    }

    [Fact]
    public void BoatsFireEveryHalfSecondFromAlternateSides()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform boat = Game.Spawn("BadGuys", "AlienBoat", new Vector3(0f, 0f, 40f));
        var script = boat.GetComponent<alienBoatScript>();
        // Within 0.1 seconds the first bolt leaves from side one. By 0.6 seconds a second leaves
        // from side two, half a second later.
        Engine.Run(0.1f);
        Assert.Equal(1, Game.Active("EnemyBolt"));
        Assert.True(script.shotpop1.isPlaying);
        Assert.False(script.shotpop2.isPlaying);
        Engine.Run(0.5f);
        Assert.Equal(2, Game.Active("EnemyBolt"));
        Assert.True(script.shotpop2.isPlaying);
        Game.NoErrors();
    }

    [Fact]
    public void RocketTurretsFireOncePerSecondAndRocketsHomeOnTheNearestFriendly()
    {
        Game.Boot();
        Game.Load("Level03");
        var friend = new GameObject("Friend") { tag = "Friendly" };
        friend.transform.position = new Vector3(40f, 0f, 60f);
        Game.Spawn("BadGuys", "Alien RocketLauncher", new Vector3(0f, 0f, 60f));
        Engine.Run(0.3f);
        Transform rocket = Game.Find<EMaa>().transform;
        // The friend starts 40 units from the launcher. Over the next 0.5 seconds the rocket must
        // close by more than 5 units, a closing speed above 10 units a second.
        float before = (rocket.position - friend.transform.position).magnitude;
        Engine.Run(0.5f);
        Assert.True((rocket.position - friend.transform.position).magnitude < before - 5f);
        // At 2.5 seconds in all, three rockets are active, one a second with none yet gone.
        Engine.Run(1.7f);
        Assert.Equal(3, Game.Active("AlienRocket"));
        Game.NoErrors();
    }

    [Fact]
    public void AGrenadeBurstsIntoFourFireballsThatBurnOutInThreeSecondsEachLife()
    {
        Game.Boot();
        Game.Load("Level05");
        Transform launcher = Game.Spawn("BadGuys", "alienGLauncher", new Vector3(0f, 0f, 30f));
        Game.RunUntil(() => Game.Active("AlienGrenade") == 1, 1.5f);
        // Despawning the launcher once its grenade is out checks that the grenade goes on to burst
        // by itself.
        PathologicalGames.PoolManager.Pools["BadGuys"].Despawn(launcher);
        Game.RunUntil(() => Game.Active("Fireball") == 4, 5f);
        // Timing starts when the fourth fireball appears: four are still active at 2.9 seconds and
        // none at 3.2, so they last about three seconds.
        Engine.Run(2.9f);
        Assert.Equal(4, Game.Active("Fireball"));
        Engine.Run(0.3f);
        Assert.Equal(0, Game.Active("Fireball"));
        // The next burst reuses the four; timers set in their first life no longer end them.
        var pool = PathologicalGames.PoolManager.Pools["FireShots"];
        // A grenade spawned and despawned at once is expected to bring back the same four
        // fireballs.
        pool.Despawn(pool.Spawn("AlienGrenade", Vector3.zero, Quaternion.identity));
        Engine.Run(2.9f);
        Assert.Equal(4, Game.Active("Fireball"));
        Game.NoErrors();
    }
}
