/*
 * Drives the ad manager of a freshly loaded level through its public actions and checks the lives,
 * unlock flags, Globals.level and loaded scene that result. Advertisement.SetReady and
 * SetNextResult are set before an action to choose how the ad ends. Frames runs before each scene
 * check so that the action's scene change has taken effect. After a reload the old manager is
 * gone, so each later call looks it up again with Game.Find.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdTests
{
    static AdManagerScript Level(string scene)
    {
        Game.Boot();
        Game.Load(scene);
        return Game.Find<AdManagerScript>();
    }

    static void Frames()
    {
        Engine.Frame();
        Engine.Frame();
    }

    [Fact]
    public void ALifeIsSpentOrAnAdRestoresThreeAndTheLevelReloads()
    {
        AdManagerScript ads = Level("Level03");
        ads.checkLives();
        Frames();
        Assert.Equal(2, DataStoreScript.data.lives);
        Assert.Equal("Level03", Application.loadedLevelName);
        // NotSame shows that the scene really reloaded, since the manager found now is a new
        // instance and not the one the call ran on.
        Assert.NotSame(ads, Game.Find<AdManagerScript>());

        // With no lives left, a finished ad is expected to restore three lives and reload the same
        // level.
        DataStoreScript.data.lives = 0;
        Game.Find<AdManagerScript>().checkLives();
        Frames();
        Assert.Equal(3, DataStoreScript.data.lives);
        Assert.Equal("Level03", Application.loadedLevelName);

        DataStoreScript.data.lives = 0;
        Advertisement.SetReady(false);
        Game.Find<AdManagerScript>().checkLives();
        Frames();
        Assert.Equal(3, DataStoreScript.data.lives);
        Game.NoErrors();
    }

    [Fact]
    public void ExitGoesThroughAnAdToTheMainMenu()
    {
        Level("Level05").exittoMain();
        Frames();
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.Equal(0, Globals.level);
    }

    [Fact]
    public void ReinforcementsNeedAFinishedAd()
    {
        AdManagerScript ads = Level("Level07");
        // One life left makes a reset to three visible. A skipped ad must change nothing: not the
        // wingman, the lives or the scene.
        DataStoreScript.data.lives = 1;
        Advertisement.SetNextResult(ShowResult.Skipped);
        ads.reinforcements();
        Assert.False(Globals.wingmanOn);
        Frames();
        Assert.Equal(1, DataStoreScript.data.lives);
        Assert.Equal("Level07", Application.loadedLevelName);

        // No result is queued this time. The wingman and lives are asserted before any frame runs,
        // so the test expects both to be set at once.
        Game.Find<AdManagerScript>().reinforcements();
        Assert.True(Globals.wingmanOn);
        Assert.Equal(3, DataStoreScript.data.lives);
        Frames();
        Assert.Equal("Level07", Application.loadedLevelName);
    }

    [Fact]
    public void EachUnlockOpensItsLevelOnlyAfterAFinishedAd()
    {
        // Each unlock is expected to open the level two numbers above its own: unlockTwo goes to
        // level 4 and Level04, and unlockFive goes to 7 and Level07.
        Level("Level03").unlockTwo();
        Frames();
        Assert.True(DataStoreScript.data.levelTwoUL);
        Assert.Equal(4, Globals.level);
        Assert.Equal("Level04", Application.loadedLevelName);

        Level("Level03").unlockThree();
        Frames();
        Assert.True(DataStoreScript.data.levelThreeUL);
        Assert.Equal("Level05", Application.loadedLevelName);

        Level("Level05").unlockFour();
        Frames();
        Assert.True(DataStoreScript.data.levelFourUL);
        Assert.Equal(6, Globals.level);
        Assert.Equal("Level06", Application.loadedLevelName);

        Level("Level06").unlockFive();
        Frames();
        Assert.True(DataStoreScript.data.levelFiveUL);
        Assert.Equal(7, Globals.level);
        Assert.Equal("Level07", Application.loadedLevelName);
        Game.NoErrors();
    }

    [Fact]
    public void ASkippedFailedOrMissingUnlockAdReturnsToTheMenuLocked()
    {
        // A skipped ad, a failed ad and an ad that is not ready are each expected to leave the
        // flag unset and go to MainMenu.
        AdManagerScript ads = Level("Level03");
        Advertisement.SetNextResult(ShowResult.Skipped);
        ads.unlockTwo();
        Frames();
        Assert.False(DataStoreScript.data.levelTwoUL);
        Assert.Equal(0, Globals.level);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        ads = Level("Level06");
        Advertisement.SetNextResult(ShowResult.Failed);
        ads.unlockFive();
        Frames();
        Assert.False(DataStoreScript.data.levelFiveUL);
        Assert.Equal("MainMenu", Application.loadedLevelName);

        ads = Level("Level05");
        Advertisement.SetReady(false);
        ads.unlockFour();
        Frames();
        Assert.False(DataStoreScript.data.levelFourUL);
        Assert.Equal("MainMenu", Application.loadedLevelName);
    }
}
