using PathologicalGames;
using UnityEngine;
using Xunit;

public class WeaponTests
{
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

    // Raises the flag, waits for the red marker, taps it and checks that it turned green.
    static void LockOn(GameObject redlock, GameObject greenlock, bool bomb = false)
    {
        Engine.Run(0.1f);
        Globals.guidedbombenable = bomb;
        Globals.guidedmissileenable = !bomb;
        Engine.Run(0.1f);
        Assert.True(redlock.activeSelf);
        Tap();
        Assert.True(greenlock.activeSelf);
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
        Assert.True((target.redlock.transform.position - new Vector3(0f, 3f, 30f)).magnitude < 0.01f);

        Tap();
        Assert.False(Globals.guidedmissileenable);
        Assert.False(target.redlock.activeSelf);
        Assert.True(target.greenlock.activeSelf);
        Assert.Equal(1, Game.Active("GuidedMissile"));
        Engine.Run(0.6f);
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
        LockOn(target.redlock, target.greenlock);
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
        LockOn(script.redlock, script.greenlock, bomb: true);
        Assert.False(Globals.guidedbombenable);
        Engine.Run(1.8f);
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
        Assert.True(Globals.guidedbombenable);
        Engine.Run(0.2f);
        Assert.False(Globals.guidedbombenable);
    }

    [Fact]
    public void ABombInTheTriggerStopsTheTurretsLock()
    {
        Game.Boot();
        Game.Load("Level03");
        Transform turret = Game.Spawn("BadGuys", "Alien RocketLauncher", new Vector3(0f, 0f, 60f));
        Engine.Run(0.1f);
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
        Assert.True(script.targets.activeSelf);
        var target = script.targets.GetComponent<GenairTargetScriptParent>();
        LockOn(target.redlock, target.greenlock);
        Assert.Equal(1, Game.Active("GuidedMissile"));
        Engine.Run(1.5f);
        Assert.Equal(1, Game.Active("Gen AttackTyphs1"));
        Assert.True(script.main.GetBool("dead"));
        Engine.Run(1.5f);
        Assert.False(target.greenlock.activeSelf);
        Game.NoErrors();
    }
}
