/*
 * Checks the DataStoreScript save. Values written at Quit are read by the next Boot with keepSave.
 * A second store created by reloading the menu destroys itself. A save file of another type makes
 * Load throw. Startup tests check the defaults set by the first scene and the flags reset by every
 * level load.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SettingsTests
{
    [Fact]
    public void SettingsAreSavedOnQuitAndLoadedByTheNextRun()
    {
        Game.Boot();
        // A fresh save starts with three lives.
        Assert.Equal(3, DataStoreScript.data.lives);
        DataStoreScript.data.lives = 1;
        DataStoreScript.data.levelThreeUL = true;
        DataStoreScript.data.language = 4;
        DataStoreScript.data.langChange = true;
        Application.Quit();

        Game.Boot(keepSave: true);
        Assert.Equal(1, DataStoreScript.data.lives);
        Assert.True(DataStoreScript.data.levelThreeUL);
        Assert.Equal(4, DataStoreScript.data.language);
        Game.NoErrors();
    }

    [Fact]
    public void ALaterCopyDestroysItselfAndTheFirstStays()
    {
        Game.Boot();
        DataStoreScript first = DataStoreScript.data;
        Game.Load("Level03");
        Game.Load("MainMenu");
        Assert.Same(first, DataStoreScript.data);
        // After the level and menu loads, the first store is still the one in use, and it is the
        // only one.
        Assert.Single(Engine.Objects<DataStoreScript>());
    }

    [Fact]
    public void ASaveFileHoldingAnotherTypeIsRefused()
    {
        Game.Boot();
        using (FileStream file = File.Create(Application.persistentDataPath + "/playerInfo.dat"))
        {
            new BinaryFormatter().Serialize(file, new List<int> { 1, 2 });
        }
        // A file holding a serialized List<int> makes Load throw SerializationException instead of
        // reading it.
        Assert.Throws<SerializationException>(() => DataStoreScript.data.Load());

        // The refused file is closed again, so the quit can write a good save over it.
        DataStoreScript.data.lives = 2;
        Application.Quit();
        Game.Boot(keepSave: true);
        // The second boot reading 2 shows that the quit wrote over the refused file.
        Assert.Equal(2, DataStoreScript.data.lives);
        Game.NoErrors();
    }
}

public class StartupTests
{
    [Fact]
    public void TheFirstSceneSetsDefaultsAndTheMachinesLanguage()
    {
        Game.Boot("ru_RU.UTF-8");
        Assert.Equal(2, Globals.difficulty);
        Assert.Equal(1, Globals.controls);
        Assert.Equal(0, Globals.c17 + Globals.typhoonCNT + Globals.hades + Globals.GlauncherCNT);
        // A Russian locale gives language 1 and the default difficulty 2, with all counters at
        // zero.
        Assert.Equal(1, DataStoreScript.data.language);
        Game.NoErrors();
    }

    [Fact]
    public void EveryLoadResetsTheSceneFlagsAndTimeScale()
    {
        Game.Boot();
        Time.timeScale = 0f;
        Globals.gameoverflag = true;
        Globals.guidedmissileenable = true;
        Globals.EndofLevelGuardian = false;
        Game.Load("Level03");
        // The load restores a time scale of 1, clears the game-over and missile flags, and sets
        // the guardian flag again.
        Assert.Equal(1f, Time.timeScale);
        Assert.False(Globals.gameoverflag);
        Assert.False(Globals.guidedmissileenable);
        Assert.True(Globals.EndofLevelGuardian);
    }
}
