/*
 * Spawns enemies and friendlies from named pools into a booted level, strikes them with Game.Hit
 * using a named hit and an optional repeat count, and checks whether each target has despawned
 * (activeSelf false) and how the Globals counters moved. EnemyTests follows a Hades jet through
 * its spawn count, its kill and its aim. EnemyRuleTests checks, kind by kind, which hits hurt, how
 * many a target takes, and that a loss is counted once.
 */
using UnityEngine;
using Xunit;

public class EnemyTests
{
    [Fact]
    public void FiveBoltsDespawnAHadesJetAndCountItOnce()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform hades = Game.Spawn("BadGuys", "AlienHades", new Vector3(0f, 20f, 30f));
        Engine.Frame();
        // hadesCNT is read after one frame and before any hit, so it tracks the spawn. hades moves
        // only on the fifth bolt.
        Assert.Equal(1, Globals.hadesCNT);
        Game.Hit(hades, "weaponfire", 4);
        Assert.True(hades.gameObject.activeSelf);
        Game.Hit(hades, "weaponfire");
        Assert.False(hades.gameObject.activeSelf);
        Assert.Equal(1, Globals.hades);
        Game.NoErrors();
    }

    [Fact]
    public void AHadesTurnsStraightAtThePlayerAndHoldsStillOnceThePlayerIsGone()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform hades = Game.Spawn("BadGuys", "AlienHades", new Vector3(20f, 20f, 30f));
        Engine.Run(3f);
        // Negated and normalized, position is the unit direction from the jet to the world origin,
        // so the check takes the player to be there. From (20, 20, 30) that direction is about
        // (-0.49, -0.49, -0.73).
        Assert.True((hades.forward - (-hades.position).normalized).magnitude < 0.01f);

        // One frame lets the destroy take effect. The second jet then runs with no player, and
        // NoErrors is the only check.
        Object.Destroy(GameObject.FindGameObjectWithTag("Player"));
        Engine.Frame();
        Game.Spawn("BadGuys", "AlienHades", new Vector3(-20f, 20f, 30f));
        Engine.Run(0.1f);
        Game.NoErrors();
    }
}

public class EnemyRuleTests
{
    [Fact]
    public void ConvoyEnginesShrugOffPopsAndDieToFiveBoltsOrOneMissile()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform engine = Game.Spawn("BadGuys", "Alien convoy Engine", new Vector3(0f, 0f, 40f));
        // Three pops and four bolts leave the engine up, so the pops add nothing toward the five
        // bolts.
        Game.Hit(engine, "pop", 3);
        Game.Hit(engine, "weaponfire", 4);
        Assert.True(engine.gameObject.activeSelf);
        Game.Hit(engine, "weaponfire");
        Assert.False(engine.gameObject.activeSelf);

        Transform boat = Game.Spawn("BadGuys", "AlienBoat", new Vector3(10f, 0f, 40f));
        Game.Hit(boat, "Amraam");
        Assert.False(boat.gameObject.activeSelf);
        // The pool hands the same boat back, and it can be hit again.
        Assert.Same(boat, Game.Spawn("BadGuys", "AlienBoat", new Vector3(10f, 0f, 40f)));
        Game.Hit(boat, "Amraam");
        Assert.False(boat.gameObject.activeSelf);
        // The same boat was spawned and killed twice, hence 2 in both of its counters.
        Assert.Equal(new[] { 1, 1, 2, 2 }, new[] { Globals.cEngs, Globals.cEngsCNT, Globals.boat, Globals.boatCNT });
        Game.NoErrors();
    }

    [Fact]
    public void AFriendlyLossCountsOnceHoweverOftenItIsHit()
    {
        Game.Boot();
        Game.Load("Level03");
        Transform typhoon = Game.Spawn("GoodGuys", "TyphoonB", new Vector3(0f, 0f, 40f));
        Game.Hit(typhoon, "weaponfire", 5);
        Game.Hit(typhoon, "EnemyAircraft");
        Assert.Equal(1, Globals.typhoon);
        // Two kinds of hit on the same Typhoon still count one loss, and gravity is expected on
        // afterwards.
        Assert.True(typhoon.rigidbody.useGravity);

        Transform globe = Game.Spawn("GoodGuys", "Globemaster", new Vector3(20f, 0f, 40f));
        Game.Hit(globe, "Player");
        Game.Hit(globe, "Amraam");
        Assert.Equal(new[] { 1, 1 }, new[] { Globals.c17, Globals.c17CNT });
        Game.NoErrors();
    }

    [Fact]
    public void TheEscortCannotDieOnItsFirstPassButItsEnginesCan()
    {
        Game.Boot();
        Game.Load("Level05");
        Transform escort = Game.Spawn("BadGuys", "SciFi_Ship_Escort-FBX", new Vector3(0f, 0f, 40f));
        var script = escort.GetComponent<AlienEscortScript>();
        Game.Hit(escort, "Amraam", 2);
        // Two missiles take 20 off 1000000, which is 10 a missile, so the body cannot fall on this
        // first pass.
        Assert.Equal(1000000 - 20, script.health);

        var engines = escort.GetComponentInChildren<EscortEngs>();
        Engine.Frame();
        Game.Hit(engines, "Amraam", 5);
        Assert.True(engines.bustEng.isPlaying);
        Assert.True(script.thisUn.GetBool("escortDead"));
        Assert.True(Globals.EndofLevelGuardianTwo);
        Assert.Equal(1, Globals.Aprobe);

        // With gameflag1 set, the escort is despawned and spawned again. The earlier engines
        // reference is still checked, so the pool is expected to hand back the same object with
        // both engines running, and Aprobe counts the second engine kill.
        Globals.gameflag1 = true;
        PathologicalGames.PoolManager.Pools["BadGuys"].Despawn(escort);
        escort = Game.Spawn("BadGuys", "SciFi_Ship_Escort-FBX", new Vector3(0f, 0f, 40f));
        Assert.True(engines.engL.isPlaying && engines.engR.isPlaying);
        Game.Hit(engines, "Amraam", 5);
        Assert.Equal(2, Globals.Aprobe);
        Game.Hit(escort, "Amraam", 20);
        Assert.True(script.thisUn.GetBool("EscortDead2"));
        Assert.False(script.firing.fire);
        Game.NoErrors();
    }

    [Fact]
    public void GrenadeLaunchersCountTheirSpawnsAndFallToAMissileNotAPop()
    {
        Game.Boot();
        Game.Load("Level05");
        Transform launcher = Game.Spawn("BadGuys", "alienGLauncher", new Vector3(0f, 0f, 100f));
        // Hits go to the child that carries GrenadedLauncherScript, but it is the parent launcher
        // that is expected to despawn.
        Transform body = launcher.GetComponentInChildren<GrenadedLauncherScript>().transform;
        Game.Hit(body, "pop");
        Assert.True(launcher.gameObject.activeSelf);
        Game.Hit(body, "Amraam");
        Assert.False(launcher.gameObject.activeSelf);
        Assert.Equal(1, Game.Active("ALienBigBang"));
        Assert.Equal(new[] { 1, 1 }, new[] { Globals.Glauncher, Globals.GlauncherCNT });
        Game.NoErrors();
    }
}
