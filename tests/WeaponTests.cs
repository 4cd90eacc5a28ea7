/*
 * Checks guided missile and bomb locking. A test opens a lock window by setting
 * Globals.guidedmissileenable or guidedbombenable. The target then shows its red marker, a Tap at
 * the screen centre over a target on the camera axis turns the marker green, and the weapon spawns
 * from its pool. LockOn runs this sequence for several kinds of target, and Faces checks that each
 * marker turns with its target.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class WeaponTests
{
    /// <summary>
    /// Taps go to the middle of the engine's screen, where OnAxis targets appear.
    /// </summary>
    static readonly Vector2 ScreenCentre = new Vector2(Engine.ScreenWidth / 2f, Engine.ScreenHeight / 2f);

    // Targets ahead of the camera on its axis show under the centre of the screen.
    static readonly Vector3 OnAxis = new Vector3(0f, 3f, 60f);

    static void Tap()
    {
        Engine.Touch(ScreenCentre);
        Engine.Frame();
        Engine.Touch(ScreenCentre);
        Engine.Frame();
    }

    // A marker keeps its target's turn, tilted 50 degrees about x.
    static void Faces(Component target, GameObject marker)
    {
        // Expected direction: the target's rotation followed by a 50-degree tilt about x, applied
        // to forward. The marker must match it within 0.01.
        Vector3 forward = target.transform.rotation * Quaternion.Euler(50f, 0f, 0f) * Vector3.forward;
        Assert.True((marker.transform.forward - forward).magnitude < 0.01f);
    }

    // Raises the flag, waits for the red marker, taps it and checks that it turned green. A
    // missile target is turned first, and its markers must turn with it.
    static void LockOn(Component target, GameObject redlock, GameObject greenlock, bool bomb = false)
    {
        // Bomb targets skip the turn and the direction checks.
        if (!bomb) target.transform.rotation = Quaternion.Euler(20f, 90f, 0f);
        // The target gets a frame to start before the window opens, and another before the red
        // marker is checked.
        Engine.Run(0.1f);
        Globals.guidedbombenable = bomb;
        Globals.guidedmissileenable = !bomb;
        Engine.Run(0.1f);
        Assert.True(redlock.activeSelf);
        if (!bomb) Faces(target, redlock);
        Tap();
        Assert.True(greenlock.activeSelf);
        if (!bomb) Faces(target, greenlock);
    }

    [Fact]
    public void ATapOnTheRedMarkerTurnsItGreenAndLaunchesTheMissile()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform hades = Game.Spawn("BadGuys", "AlienHades", OnAxis);
        var target = hades.GetComponentInChildren<airTargetScript>();
        Engine.Run(0.1f);
        Assert.False(target.redlock.activeSelf);
        Globals.guidedmissileenable = true;
        Engine.Run(0.1f);
        Assert.True(target.redlock.activeSelf);
        // The red marker sits at (0, 3, 30), at the target's height and half of its z of 60.
        Assert.True((target.redlock.transform.position - new Vector3(0f, 3f, 30f)).magnitude < 0.01f);
        Faces(target, target.redlock);

        Tap();
        // The tap closes the missile window, swaps the red marker for the green one and launches
        // one missile.
        Assert.False(Globals.guidedmissileenable);
        Assert.False(target.redlock.activeSelf);
        Assert.True(target.greenlock.activeSelf);
        Faces(target, target.greenlock);
        Assert.Equal(1, Game.Active("GuidedMissile"));
        Engine.Run(0.6f);
        // The green marker is gone by 0.6 s, and the missile is gone 1.5 s after that.
        Assert.False(target.greenlock.activeSelf);
        Engine.Run(1.5f);
        Assert.Equal(0, Game.Active("GuidedMissile"));
        Game.NoErrors();
    }

    [Fact]
    public void ALauncherMarkerLocksTheSameWay()
    {
        Game.Boot();
        Game.Load("Level05");
        Transform launcher = Game.Spawn("BadGuys", "alienGLauncher", OnAxis);
        var target = launcher.GetComponentInChildren<airTargetScriptParent>();
        LockOn(target, target.redlock, target.greenlock);
        Assert.Equal(1, Game.Active("GuidedMissile"));
        Game.NoErrors();
    }

    [Fact]
    public void ATurretsBombFallsTwoSecondsAfterTheTapAndIsCounted()
    {
        Game.Boot();
        Game.Load("Level03");
        Transform turret = Game.Spawn("BadGuys", "Alien RocketLauncher", new Vector3(0f, 0f, 60f));
        var script = turret.GetComponent<GtATarget>();
        LockOn(script, script.redlock, script.greenlock, bomb: true);
        Assert.False(Globals.guidedbombenable);
        Engine.Run(1.8f);
        // The bomb is counted in Globals.AAT between 1.8 s and 2.1 s after the tap.
        Assert.Equal(0, Globals.AAT);
        Engine.Run(0.3f);
        Assert.Equal(1, Globals.AAT);
        Assert.Equal(1, Game.Active("GuidedBomb"));
        Assert.False(script.greenlock.activeSelf);
        Game.NoErrors();
    }

    [Fact]
    public void TheBombLockWindowClosesThreeSecondsAfterItOpens()
    {
        Game.Boot();
        Game.Load("Level03");
        Game.Spawn("BadGuys", "Alien RocketLauncher", new Vector3(0f, 0f, 60f));
        Engine.Run(0.1f);
        Globals.guidedbombenable = true;
        Engine.Run(2.9f);
        // The window is still open at 2.9 s and closed by 3.1 s.
        Assert.True(Globals.guidedbombenable);
        Engine.Run(0.2f);
        Assert.False(Globals.guidedbombenable);

        // A window opened again soon after runs its own full 3 s.
        Engine.Run(0.5f);
        Globals.guidedbombenable = true;
        Engine.Run(2.9f);
        // A window reopened 0.5 s later is still open after 2.9 s, so it gets its own full three
        // seconds.
        Assert.True(Globals.guidedbombenable);
    }

    [Fact]
    public void ABombInTheTriggerStopsTheTurretsLock()
    {
        Game.Boot();
        Game.Load("Level03");
        Transform turret = Game.Spawn("BadGuys", "Alien RocketLauncher", new Vector3(0f, 0f, 60f));
        Engine.Run(0.1f);
        // A PlayerBomb trigger hits the turret before the window opens, and afterwards neither the
        // marker nor firepop starts.
        Game.Hit(turret, "PlayerBomb");
        Globals.guidedbombenable = true;
        Engine.Run(0.1f);
        Assert.False(turret.GetComponent<GtATarget>().redlock.activeSelf);
        Assert.False(turret.GetComponent<GtATarget>().firepop.isPlaying);
    }

    [Fact]
    public void TheGeneralsTargetsCallInMissilesAndTheStrikeTeam()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform general = Game.Spawn("BadGuys", "alienGen", OnAxis);
        var script = general.GetComponent<alienGeneralScript>();
        Engine.Run(21f);
        // The general's targets are shown after 21 s, as the countdown test shows.
        Assert.True(script.targets.activeSelf);
        var target = script.targets.GetComponent<GenairTargetScriptParent>();
        LockOn(target, target.redlock, target.greenlock);
        Assert.Equal(1, Game.Active("GuidedMissile"));
        Engine.Run(1.5f);
        // 1.5 s after the missile the strike team is active and the general is marked dead. The
        // green marker is gone 1.5 s later.
        Assert.Equal(1, Game.Active("Gen AttackTyphs1"));
        Assert.True(script.main.GetBool("dead"));
        Engine.Run(1.5f);
        Assert.False(target.greenlock.activeSelf);

        PoolManager.Pools["BadGuys"].Despawn(general);
        // The pool hands back the same general on respawn, with its dead flag cleared again.
        Assert.Same(general, Game.Spawn("BadGuys", "alienGen", OnAxis));
        Assert.False(script.main.GetBool("dead"));
        Game.NoErrors();
    }
}
