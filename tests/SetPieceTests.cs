/*
 * Checks scripted set pieces and the large enemies: the general on levels five to seven, the
 * cruiser with its waves and towers, the escort, the scrolling city blocks, the alien city, and
 * the prison ship's flash. Most tests spawn the piece from the BadGuys pool and drive it by
 * sending it messages by name. They then step the engine with Run or Frame to pin down timings,
 * usually checking just before and just after a deadline.
 */
using UnityEngine;
using Xunit;

public class SetPieceTests
{
    [Fact]
    public void TheGeneralsDeathEndsLevelSevenFourSecondsLater()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform general = Game.Spawn("BadGuys", "alienGen", new Vector3(0f, 0f, 60f));
        Engine.Run(2.5f);
        general.gameObject.SendMessage("SpawnTyphoons");
        // At 3.9 s after SpawnTyphoons the guardian flag is still set. By 4.1 s it is cleared and
        // the general is inactive.
        Engine.Run(3.9f);
        Assert.True(Globals.EndofLevelGuardianTwo);
        Engine.Run(0.2f);
        Assert.False(Globals.EndofLevelGuardianTwo);
        Assert.False(general.gameObject.activeSelf);
        Game.NoErrors();
    }
}

public class BossTests
{
    /// <summary>
    /// Boots, loads level five and spawns a cruiser at z = 1000, far ahead of the player.
    /// </summary>
    static Transform Cruiser()
    {
        Game.Boot();
        Game.Load("Level05");
        return Game.Spawn("BadGuys", "Scifi_Ship_Cruiser-FBX", new Vector3(0f, 0f, 1000f));
    }

    [Fact]
    public void TheCruiserMountsItsWavesOnItsHullAndDiesToItsOwnWeapon()
    {
        Transform cruiser = Cruiser();
        Engine.Frame();
        cruiser.gameObject.SendMessage("spawnWaveOne");
        // The launcher script sits one level below its mount, so the mount is the script's parent,
        // and the mount's parent must be the cruiser itself.
        Transform gun = Game.Find<GrenadedLauncherScript>().transform.parent;
        Assert.Same(cruiser, gun.parent);
        // The wave's mount is placed at (13, 7, 918), which is 82 units behind the cruiser's spawn
        // point along z.
        Assert.True((gun.position - new Vector3(13f, 7f, 918f)).magnitude < 0.01f);
        cruiser.rigidbody.velocity = new Vector3(0f, 0f, -10f);
        Engine.Run(1f);
        // With the cruiser moving at -10 along z, the mount passes z = 909 within a second, so it
        // follows its parent.
        Assert.True(gun.position.z < 909f);

        AudioSource music = Camera.main.audio;
        music.Play();
        Game.Hit(cruiser, "weaponfire");
        // An ordinary weaponfire hit leaves the music playing. Only the BCweap hit starts the
        // death.
        Assert.True(music.isPlaying);
        Game.Hit(cruiser, "BCweap");
        var script = cruiser.GetComponent<BigCruiserScript>();
        Assert.True(script.anim.GetBool("Dead") && script.dying.isPlaying && script.abndon.isPlaying);
        Assert.False(music.isPlaying);
        // Two BigShipHit effects are active after the two hits.
        Assert.Equal(2, Game.Active("BigShipHit"));
        Game.NoErrors();
    }

    [Fact]
    public void TheCruisersTowersFollowTheDifficulty()
    {
        Transform cruiser = Cruiser();
        int[] towers = new int[3];
        for (int difficulty = 1; difficulty <= 3; difficulty++)
        {
            Globals.difficulty = difficulty;
            int before = Game.Active("Tower Rapid FIre");
            cruiser.gameObject.SendMessage("spawnWaveFive");
            // The count of active towers before and after each call gives the towers added by that
            // wave.
            towers[difficulty - 1] = Game.Active("Tower Rapid FIre") - before;
        }
        // Difficulty 1 adds no tower, 2 adds one, and 3 adds two.
        Assert.Equal(new[] { 0, 1, 2 }, towers);
    }

    [Fact]
    public void OnLevelFiveTheGeneralRidesAheadOfTheCruiserUntilMoved()
    {
        Transform cruiser = Cruiser();
        Engine.Frame();
        cruiser.gameObject.SendMessage("spawnWaveNine");
        Engine.Run(0.1f);
        var general = Game.Find<alienGeneralScript>();
        // While it rides the cruiser, the general sits at (0, 2.6, 1085.6).
        Assert.True((general.transform.position - new Vector3(0f, 2.6f, 1085.6f)).magnitude < 0.01f);
        cruiser.gameObject.SendMessage("unparentGeneral");
        Engine.Run(1f);
        Assert.True(general.littleengs.isPlaying);
        // After it is unparented, the general's distance from (0, 0, 40) after one second lies
        // between 1040 and 1042, and its small engines are running.
        Assert.InRange((general.transform.position - new Vector3(0f, 0f, 40f)).magnitude, 1040f, 1042f);
        // Placing the general just past z = 40 turns on fastForward and the big engine in the next
        // frame.
        general.transform.position = new Vector3(0f, 0f, 40.01f);
        Engine.Frame();
        Assert.True(general.main.GetBool("fastForward") && general.bigEngine.isPlaying);
        Game.NoErrors();
    }

    [Fact]
    public void OnLevelSixTheGeneralStartsItsEnginesOnceTheBriefingCloses()
    {
        Game.Boot();
        Game.Load("Level06");
        var general = Game.Find<alienGeneralScript>();
        Engine.Run(1f);
        // On level six the big engine stays off while the briefing is open. It must start within 3
        // s of the dialog closing.
        Assert.False(general.bigEngine.isPlaying);
        Game.NextDialog();
        Game.RunUntil(() => general.bigEngine.isPlaying, 3f);
        Assert.True(general.main.GetBool("fastForward"));
        Game.NoErrors();
    }

    [Fact]
    public void OnLevelSevenTheGeneralCountsDownToTheReinforcements()
    {
        Game.Boot();
        Game.Load("Level07");
        var general = Game.Spawn("BadGuys", "alienGen", new Vector3(10f, 0f, 60f)).GetComponent<alienGeneralScript>();
        var warning = GameObject.FindGameObjectWithTag("WarningText").GetComponent<UnityEngine.UI.Text>();
        Engine.Run(0.5f);
        // The countdown drops by one per second. It shows 20 at 0.5 s and 13 seven seconds later,
        // while the general moves toward lower x.
        Assert.Equal("Reinforcements in: 20", warning.text);
        Engine.Run(7f);
        Assert.Equal("Reinforcements in: 13", warning.text);
        Assert.True(general.transform.position.x < 10f);
        Assert.False(general.targets.activeSelf);
        Engine.Run(13f);
        // At 20.5 s the reinforcements have arrived and the targets are shown. Two seconds later
        // the text changes to the missile hint.
        Assert.Equal("Reinforcements\nArrived", warning.text);
        Assert.True(general.targets.activeSelf);
        Engine.Run(2f);
        Assert.Equal("Use guided missiles!!", warning.text);
        Game.NoErrors();
    }

    [Fact]
    public void TheEscortFitsItsWeaponsOnTheFirstPassOnlyAndKillitEndsTheCruiser()
    {
        Game.Boot();
        Game.Load("Level05");
        Transform escort = Game.Spawn("BadGuys", "SciFi_Ship_Escort-FBX", new Vector3(0f, 0f, 40f));
        escort.gameObject.SendMessage("spawnWeaponsOne");
        Assert.Equal(1, Game.Active("CanonLaser"));
        Assert.Equal(1, Game.Active("dishBase"));
        escort.gameObject.SendMessage("fireOne");
        escort.gameObject.SendMessage("despawnit");
        Assert.True(Globals.gameflag1);
        // Despawning the escort sets gameflag1 and takes both fitted weapons away with it.
        Assert.Equal(0, Game.Active("CanonLaser") + Game.Active("dishBase"));

        escort = Game.Spawn("BadGuys", "SciFi_Ship_Escort-FBX", new Vector3(0f, 0f, 40f));
        // The second spawn starts with ApproachRear set. With gameflag1 now true, spawnWeaponsOne
        // fits no cannon.
        Assert.True(escort.GetComponent<AlienEscortScript>().thisUn.GetBool("ApproachRear"));
        escort.gameObject.SendMessage("spawnWeaponsOne");
        Assert.Equal(0, Game.Active("CanonLaser"));
        escort.gameObject.SendMessage("killit");
        Assert.True(Globals.bigCruiserdead);
        Game.NoErrors();
    }

    [Fact]
    public void CityBlocksScrollAndCarryGunsOnlyAfterTheEscortsFirstPass()
    {
        Game.Boot();
        // The seed is fixed before the load so that the city's random choices repeat on every run.
        Random.seed = 1;
        Game.Load("Level05");
        var city = Game.Find<CityMover>();
        Game.RunUntil(() => city.transform.position.y == -10f, 6.5f);
        // Before gameflag1 is set, the block settles at y = -10 with z between 99 and 100, and
        // carries no guns.
        Assert.InRange(city.transform.position.z, 99f, 100f);
        Assert.Equal(0, Game.Active("BigGun"));

        Globals.gameflag1 = true;
        Game.RunUntil(() => Game.Active("BigGun") > 0, 60f);
        // Once gameflag1 is set and guns appear, the block's y is 0.
        Assert.Equal(0f, city.transform.position.y);

        // Every launcher stands over one of the block's gunspots.
        Transform[] spots = { city.gunspot1, city.gunspot2, city.gunspot3, city.gunspot4 };
        // Eighteen passes of 6 s each. In every pass, each active launcher under the block must be
        // within 0.01 of a gunspot, measured as the sum of the x and z distances. Height is not
        // compared.
        for (int pass = 0; pass < 18; pass++)
        {
            Engine.Run(6f);
            foreach (Transform gun in Engine.Objects<Transform>())
            {
                if (gun.name == "alienGLauncher(Clone)" && gun.parent == city.transform && gun.gameObject.activeSelf)
                {
                    Assert.Contains(spots, s => System.Math.Abs(s.position.x - gun.position.x) + System.Math.Abs(s.position.z - gun.position.z) < 0.01f);
                }
            }
        }
        Game.NoErrors();
    }

    [Fact]
    public void TheAlienCityHoldsTheBackdropBelowZ1050UntilDespawned()
    {
        Transform cruiser = Cruiser();
        Engine.Frame();
        cruiser.gameObject.SendMessage("SpawnAlienCity");
        var city = Game.Find<AlienCityScript>();
        var backdrop = GameObject.FindGameObjectWithTag("boundary").transform.parent.GetComponent<Animator>();
        Engine.Frame();
        Assert.True(backdrop.enabled);
        city.transform.position = new Vector3(0f, -998f, 1000f);
        Engine.Frame();
        // With the city moved to y = -998 and z = 1000, the backdrop animator is off after one
        // frame. Despawning the city turns it back on at once.
        Assert.False(backdrop.enabled);
        PathologicalGames.PoolManager.Pools["BadGuys"].Despawn(city.transform);
        Assert.True(backdrop.enabled);
        Game.NoErrors();
    }

    [Fact]
    public void ThePrisonShipsFlashRaisesTheLightThenFadesItYellowThenWhite()
    {
        Game.Boot();
        Game.Load("Level07");
        var cage = Game.Spawn("BadGuys", "PrisonShip", Vector3.zero).GetComponent<CageFuncs>();
        Light main = GameObject.FindGameObjectWithTag("mainlight").light;
        Engine.Frame();
        cage.gameObject.SendMessage("flash");
        Game.RunUntil(() => cage.freePrisoners.isPlaying, 0.5f);
        // When freePrisoners starts, the main light's intensity is between 1.9 and 2.
        Assert.InRange(main.intensity, 1.9f, 2f);
        float yellowest = 1f;
        Game.RunUntil(() =>
        {
            // yellowest keeps the lowest blue channel seen. The run stops when blue is back at 1
            // and the intensity is 0.7, and blue must have dipped to between 0.85 and 0.9.
            yellowest = System.Math.Min(yellowest, main.color.b);
            return main.color.b == 1f && main.intensity == 0.7f;
        }, 1f);
        Assert.InRange(yellowest, 0.85f, 0.9f);
        Game.NoErrors();
    }
}
