/*
 * Checks the main menu scripts: labels picked from the LANG variable at boot, level buttons
 * enabled from the saved unlock flags, the English button, the page and credits panels, and the
 * exit button. A restart is played as Application.Quit, which writes the save, followed by Boot
 * with keepSave, so that the next run reads that save.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests
{
    [Fact]
    public void MenuLabelsFollowTheLanguageAndCodeZeroLeavesThem()
    {
        Game.Boot("de_DE.UTF-8");
        var menu = Game.Find<languageMenuScript>();
        // A German locale gives German labels on the main menu.
        Assert.Equal("Anfang", menu.start.text);
        Assert.Equal("Hauptmenü", menu.mainmenu.text);

        Game.Boot("en_GB.UTF-8");
        // An English locale other than en_US still gives the English labels.
        Assert.Equal("start", Game.Find<languageMenuScript>().start.text);
        Game.NoErrors();
    }

    [Fact]
    public void LevelLabelsFollowTheLanguageOnLoad()
    {
        Game.Boot("es_ES.UTF-8");
        Game.Load("Level03");
        var labels = Game.Find<mLangGameTwo>();
        Assert.Equal("Su piloto está muerto", labels.pilotdead.text);
        Assert.Equal("piloto adicional", labels.wingman.text);
        Game.Load("Level06");
        Assert.Equal("Su piloto está muerto", Game.Find<mLangGame>().pilotdead.text);
        Game.NoErrors();
    }

    [Fact]
    public void UnlockedLevelButtonsOpenOnStartAndOnLoad()
    {
        Game.Boot();
        var select = Game.Find<levelUnlock>();
        Assert.False(select.butThree.interactable);
        DataStoreScript.data.levelThreeUL = true;
        // The quit writes the unlock flag so that the restarted boot can read it.
        Application.Quit();

        Game.Boot(keepSave: true);
        select = Game.Find<levelUnlock>();
        Assert.True(select.butThree.interactable);
        // Only the saved level's button opens. The level two button stays locked.
        Assert.False(select.butTwo.interactable);

        DataStoreScript.data.levelFiveUL = true;
        // Reloading the menu scene applies an unlock set in memory, with no restart.
        Game.Load("MainMenu");
        Assert.True(Game.Find<levelUnlock>().butFive.interactable);
        Game.NoErrors();
    }

    [Fact]
    public void TheLevelTwoButtonOpensOnLoadOnlyWhileLevelTwoIsLocked()
    {
        Game.Boot();
        Game.Load("MainMenu");
        Assert.True(Game.Find<Level2Select>().but.interactable);

        DataStoreScript.data.levelTwoUL = true;
        Game.Load("MainMenu");
        // Once level two is unlocked, this button is no longer interactable after a menu load.
        Assert.False(Game.Find<Level2Select>().but.interactable);
    }

    [Fact]
    public void TheEnglishButtonHidesOnEnglishAndSwitchesBack()
    {
        Game.Boot();
        Assert.False(Game.Find<MMenglishBut>().gameObject.activeSelf);

        Game.Boot("it_IT.UTF-8");
        var english = Game.Find<MMenglishBut>();
        Assert.True(english.gameObject.activeSelf);
        // clickEng sets the language to 0 and reloads the main menu. The two frames let that load
        // finish.
        english.gameObject.SendMessage("clickEng");
        Engine.Frame();
        Engine.Frame();
        Assert.Equal(0, DataStoreScript.data.language);
        Assert.Equal("MainMenu", Application.loadedLevelName);
        Assert.False(Game.Find<MMenglishBut>().gameObject.activeSelf);

        // The choice outlasts a restart on the Italian machine.
        Application.Quit();
        Game.Boot("it_IT.UTF-8", keepSave: true);
        Assert.Equal(0, DataStoreScript.data.language);
        Assert.False(Game.Find<MMenglishBut>().gameObject.activeSelf);
        Game.NoErrors();
    }

    [Fact]
    public void PagesSwapCreditsCloseAfterFiveSecondsAndExitSaves()
    {
        Game.Boot();
        var next = Game.Find<NextPage>();
        // NpClick closes the panel it belongs to and opens the next one.
        next.NpClick();
        Assert.False(next.thisOne.GetBool("IsOpen"));
        Assert.True(next.nextOne.GetBool("IsOpen"));

        var credits = Game.Find<creditsscript>();
        credits.main.SetBool("IsOpen", false);
        credits.credits.SetBool("IsOpen", true);
        Engine.Run(4.9f);
        // The credits panel is still open at 4.9 s and closed by 5.1 s, and the main panel
        // reopens.
        Assert.True(credits.credits.GetBool("IsOpen"));
        Engine.Run(0.2f);
        Assert.False(credits.credits.GetBool("IsOpen"));
        Assert.True(credits.main.GetBool("IsOpen"));

        Game.Find<ExitButton>().exitClick();
        // The exit click both stops the engine and writes playerInfo.dat to the persistent data
        // folder.
        Assert.False(Engine.Running);
        Assert.True(System.IO.File.Exists(Application.persistentDataPath + "/playerInfo.dat"));
        Game.NoErrors();
    }
}
