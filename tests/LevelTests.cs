/*
 * Plays whole levels through the Game helpers. Each test boots with a chosen locale, loads a
 * level, and reads its dialog panels in order with NextDialog, which waits for a panel and then
 * closes it. It watches pooled prefabs with Seen and Active. The end of a level is brought on by
 * clearing a Globals guardian flag, after which the closing dialogs and the load of the next scene
 * are expected. Every test ends with NoErrors, so any error the engine logged during the run fails
 * it.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void LevelThreeRunsItsWavesAndEndsWithItsResultsAndTheUnlock()
    {
        // The Italian locale makes the first briefing come in Italian, which the prefix below
        // checks.
        Game.Boot("it_IT.UTF-8");
        Game.Load("Level03");
        Assert.StartsWith("l aeromobili di grandi dimensioni", Game.NextDialog());
        string[] waves = { "Globemaster", "TyphoonB", "jet", "probe", "Alien RocketLauncher", "AlienScout", "Scifi portal" };
        // Seen returns the names in the order of the waves array, not in the order they appeared.
        // Equality therefore means each of the seven prefabs had an active instance at some frame
        // before exactly one AlienAirTank was active, within 160 s of game time.
        Assert.Equal(waves, Game.Seen(waves, () => Game.Active("AlienAirTank") == 1, 160f));

        // Clearing the guardian flag stands for the boss being beaten. The results dialogs are
        // expected only after it.
        Globals.EndofLevelGuardian = false;
        Assert.StartsWith("Level complete!!", Game.NextDialog());
        // The expected text is built from the same Globals counters the level fills in, so this
        // checks the layout of the casualty panel rather than fixed numbers.
        Assert.Equal("Casualties\nJets = " + Globals.typhoon + "/" + Globals.typhoonCNT + "\nTransports = " + Globals.c17 + "/" + Globals.c17CNT,
            Game.NextDialog());
        Assert.StartsWith("Enemies destroyed\nProbes = ", Game.NextDialog());
        Assert.StartsWith("Watch Advert to unlock the next level.", Game.NextDialog());
        // Closing the last dialog must lead to the Level04 scene within five seconds.
        Game.RunUntil(() => Application.loadedLevelName == "Level04", 5f);
        Assert.True(DataStoreScript.data.levelTwoUL);
        Game.NoErrors();
    }

    [Fact]
    public void LevelFiveBringsTheEscortThenTheCruiserAndEndsWithTheUnlock()
    {
        Game.Boot();
        Game.Load("Level05");
        Assert.StartsWith("Red:  We are approaching the Alien base.", Game.NextDialog());
        string[] waves = { "PA_ArchlightBomber", "Alien RocketLauncher", "PA_Warrior", "jet" };
        // The run ends as soon as the escort is active, so the four waves must all come before it.
        Assert.Equal(waves, Game.Seen(waves, () => Game.Active("SciFi_Ship_Escort-FBX") == 1, 60f));
        // Four more seconds with no cruiser show that it waits for the escort rather than for a
        // timer.
        Engine.Run(4f);
        Assert.Equal(0, Game.Active("Scifi_Ship_Cruiser-FBX"));

        // Despawning the escort is what brings on the cruiser, which must be active within 2.5 s.
        Game.Find<AlienEscortScript>().gameObject.SendMessage("despawnit");
        Game.RunUntil(() => Game.Active("Scifi_Ship_Cruiser-FBX") == 1, 2.5f);

        Globals.EndofLevelGuardianTwo = false;
        Assert.StartsWith("Ace:  Nice shot, Red!", Game.NextDialog(30f));
        Assert.StartsWith("Enemies destroyed\nJets = ", Game.NextDialog());
        Game.RunUntil(() => Application.loadedLevelName == "Level06", 10f);
        Game.NoErrors();
    }

    [Fact]
    public void LevelSixReplacesItsTerrainInOrderThenGoesThroughThePortal()
    {
        Game.Boot();
        Game.Load("Level06");
        var level = Game.Find<GameControllerLsix>();
        // Level six starts with two terrain pieces, one in each of the slots terra and terra1.
        Assert.Equal("TerrainStart2(Clone)", level.terra.name);
        Assert.Equal("TerrainStart1(Clone)", level.terra1.name);
        Assert.Equal(1, Game.Active("alienGen"));
        Assert.StartsWith("Red:  There's the General.", Game.NextDialog());

        var pieces = new List<string>();
        Transform last = level.terra, last1 = level.terra1;
        Game.RunUntil(() =>
        {
            // Each time either slot gets a new piece, its short name is appended. The list
            // therefore records the order of replacement across both slots. For example,
            // "TerrainFR(Clone)" becomes "FR". The run stops at 24 pieces.
            if (level.terra != last) pieces.Add((last = level.terra).name.Replace("(Clone)", "").Replace("Terrain", ""));
            if (level.terra1 != last1) pieces.Add((last1 = level.terra1).name.Replace("(Clone)", "").Replace("Terrain", ""));
            return pieces.Count == 24;
        }, 120f);
        Assert.Equal("FR FL FR FL FR FL FR FL FR FL FR Duck1 FL Up1 Turret Turret Worm2 FlatPlain Worm1 FlatPlain Potal1 FlatPlain Potal1 FlatPlain",
            string.Join(" ", pieces));

        // brightest keeps the main light's peak intensity. green is set if any frame has red below
        // 0.3 and green above 0.9.
        Light main = GameObject.FindGameObjectWithTag("mainlight").light;
        float brightest = 0f;
        bool green = false;
        Globals.EndofLevelGuardian = false;
        Game.RunUntil(() =>
        {
            brightest = System.Math.Max(brightest, main.intensity);
            green |= main.color.r < 0.3f && main.color.g > 0.9f;
            // Stops once the space station is active and the light's red channel is back at 1.
            return Game.Active("Space station") == 1 && main.color.r == 1f;
        }, 10f);
        // The fade starts in the frame that reaches 8.
        Assert.InRange(brightest, 7.9f, 8f);
        Assert.True(green);
        // After the portal the last terrain piece is hidden.
        Assert.False(level.terra.gameObject.activeSelf);
        Assert.StartsWith("Ace:  What the hell just happened!", Game.NextDialog());
        Assert.StartsWith("The general is heading towards that large space station", Game.NextDialog());
        Assert.Equal("Level Complete.\n\nNext Level: Prison Break", Game.NextDialog());
        Game.RunUntil(() => Application.loadedLevelName == "Level07", 5f);
        Game.NoErrors();
    }

    [Fact]
    public void LevelSevenSendsWavesFromSixtyToOneTwentySecondsThenThePrisonShip()
    {
        Game.Boot();
        Game.Load("Level07");
        Assert.StartsWith("Red: I can sense some of my kind near by.", Game.NextDialog());
        Engine.Run(59f);
        // None of the wave sources exist in the first 59 s.
        Assert.Equal(0, Globals.hadesCNT + Globals.cEngsCNT + Game.Active("PA_ArchlightBomber"));
        Engine.Run(70f);
        // By 129 s at least one wave source has appeared, along with the prison ship.
        Assert.True(Globals.hadesCNT + Globals.cEngsCNT + Game.Active("PA_ArchlightBomber") > 0);
        Assert.Equal(1, Game.Active("PrisonShip"));
        Assert.True(Game.Find<GameControllerLseven>().friendlywarning.GetBool("IsOpen"));

        Globals.EndofLevelGuardianTwo = false;
        Assert.StartsWith("Level Complete!!!", Game.NextDialog());
        Assert.StartsWith("Enemies destroyed\nTankJet = ", Game.NextDialog());
        Game.RunUntil(() => Game.Active("SetPieceDG1") == 1, 3f);
        Game.RunUntil(() => Application.loadedLevelName == "MainMenu", 9f);
        // Returning to the main menu also sets Globals.level back to 0.
        Assert.Equal(0, Globals.level);
        Game.NoErrors();
    }

    [Fact]
    public void SpentPlayerHealthOpensTheGameOverPanels()
    {
        Game.Boot();
        Game.Load("Level03");
        var level = Game.Find<GameControllerLthree>();
        // The first call with 60 leaves the game-over panel closed. The second call, with 40, must
        // open all four panels.
        Game.Find<PlayerController>().PlayerHealthScript(60);
        Engine.Frame();
        Assert.False(level.GameOverAnim.GetBool("IsOpen"));
        Game.Find<PlayerController>().PlayerHealthScript(40);
        Engine.Frame();
        Assert.True(level.GameOverAnim.GetBool("IsOpen") && level.RestartAnim.GetBool("IsOpen")
            && level.QuitAnim.GetBool("IsOpen") && level.Reinforce.GetBool("IsOpen"));
        Game.NoErrors();
    }
}
