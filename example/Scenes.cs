// The scenes, built in code: this stands in for the engine's scene files. Each builder places
// the objects and sets the fields that the scripts look up; prefabs are inactive templates.
using System;
using System.Collections.Generic;
using System.Linq;
using PathologicalGames;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Static state links the builders to each other and to the run loop. Level sets player, Dialog,
/// DialogText and a fresh prefabs cache; the level builders then read them. Fx, Prefab and the pool
/// setup all use the prefabs dictionary, so Level must run before any of them in a level builder.
/// </summary>
public static class Scenes
{
    // The dialog panel of the loaded level (its controller's moveTut) and its text (mTut).
    public static Animator Dialog;
    /// <summary>
    /// Level sets DialogText as a child of Dialog; MainMenu and the empty Level04 builder set
    /// neither. So after only the menu and Level04 have loaded, Dialog stays null and the run loop
    /// prints and closes nothing.
    /// </summary>
    public static Text DialogText;

    /// <summary>
    /// Maps each name to a single inactive template for the current level. Level replaces the whole
    /// dictionary, so templates from an earlier level are never reused, while repeated names within
    /// one level share one object.
    /// </summary>
    static Dictionary<string, GameObject> prefabs;
    /// <summary>
    /// The player object of the current level. The wingman setup in Level03 and Level05 reads it,
    /// and so does the TerrainTurret prefab, which is why Level creates it before building any
    /// pool.
    /// </summary>
    static GameObject player;

    /// <summary>
    /// Registers each builder under the name passed to Engine.AddScene. It has to run before
    /// Engine.Start("MainMenu") and before any Application.LoadLevel, or those names have no
    /// builder.
    /// </summary>
    public static void Register()
    {
        Engine.AddScene("MainMenu", MainMenu);
        Engine.AddScene("Level03", Level03);
        // Level04 gets an empty builder, so loading it succeeds but places nothing, not even a
        // player, camera or dialog.
        Engine.AddScene("Level04", () => { });
        Engine.AddScene("Level05", Level05);
        Engine.AddScene("Level06", Level06);
        Engine.AddScene("Level07", Level07);
    }

    /// <summary>
    /// Builds the menu from three groups: a settings object carrying DataStoreScript and Globals, a
    /// canvas whose buttons carry the menu scripts, and free-standing page panels. Each button
    /// links to the pages it switches through fields set here.
    /// </summary>
    public static void MainMenu()
    {
        var settings = new GameObject("Settings");
        var store = settings.AddComponent<DataStoreScript>();
        store.tiltSens = 1f;
        store.joypadSens = 1f;
        store.controlsetup = 1;
        store.difficulty = 2;
        store.lives = 3;
        settings.AddComponent<Globals>();

        var canvas = new GameObject("Canvas");
        // Labels runs on the menu script before the buttons exist, so that script's Text fields
        // point at label children of the canvas.
        Labels(canvas.AddComponent<languageMenuScript>());
        // The main page starts with IsOpen true and the other pages with it false, so only the
        // main page counts as open at load.
        Animator mainPage = Panel("MainPage", true);
        Animator levelPage = Panel("LevelPage", false);
        var next = Child("NextButton", canvas).AddComponent<NextPage>();
        next.thisOne = mainPage;
        next.nextOne = levelPage;
        var credits = Child("CreditsButton", canvas).AddComponent<creditsscript>();
        credits.credits = Panel("Credits", false);
        credits.main = mainPage;
        Child("ExitButton", canvas).AddComponent<ExitButton>();
        Child("EnglishButton", canvas).AddComponent<MMenglishBut>();
        // Each level button is a separate object with interactable false; levelUnlock and
        // Level2Select hold them only through these fields.
        var unlock = Child("LevelSelect", canvas).AddComponent<levelUnlock>();
        unlock.butTwo = LevelButton("LevelTwoButton");
        unlock.butThree = LevelButton("LevelThreeButton");
        unlock.butFour = LevelButton("LevelFourButton");
        unlock.butFive = LevelButton("LevelFiveButton");
        Child("TutorialSelect", canvas).AddComponent<Level2Select>().but = LevelButton("TutorialButton");
    }

    /// <summary>
    /// Builds level three. Level comes first because the controller fields below read the
    /// DialogText, Dialog and player it sets. The controller then gets its own panels, sounds and
    /// ads object.
    /// </summary>
    public static void Level03()
    {
        var controller = Level(
            new[] { "SetPieceDG1", "Globemaster", "TyphoonB" },
            new[] { "AlienScout", "jet", "probe", "Alien RocketLauncher", "AlienAirTank" },
            new[] { "Scifi portal", "explosion_enemy" }).AddComponent<GameControllerLthree>();
        controller.startWait = 2f;
        controller.probe = Sound("ProbeSound");
        controller.typhoons = Sound("TyphoonSound");
        controller.eng = Own("Engine", controller.gameObject);
        controller.ADmanag = Ads();
        // The controller's mTut and moveTut are the same Text and Animator the run loop watches.
        // When moveTut's IsOpen turns true, the loop prints mTut's text once and sets IsOpen back
        // to false three seconds later.
        controller.mTut = DialogText;
        controller.moveTut = Dialog;
        controller.GameOverAnim = Panel("GameOver", false);
        controller.Reinforce = Panel("Reinforce", false);
        controller.RestartAnim = Panel("Restart", false);
        controller.QuitAnim = Panel("Quit", false);
        Labels(new GameObject("PauseMenu").AddComponent<mLangGameTwo>());
        // Body returns the object it was given, so the tag and FAplane go on the same wingman
        // object that got the rigidbody and sphere collider of radius 1.
        var wingman = Body(new GameObject("Wingman"), 1f);
        wingman.tag = "Friendly";
        var plane = wingman.AddComponent<FAplane>();
        plane.player = player.transform;
        plane.playerRB = player.rigidbody;
        plane.Ppop = Fx("Ppop");
        plane.kaboom = Fx("kaboom");
        plane.energyBall = Child("EnergyBall", wingman);
        // The wingman is deactivated only after all its fields are set. It is a scene object, not
        // a pool template, so no pool knows of it.
        wingman.SetActive(false);
    }

    public static void Level05()
    {
        var controller = Level(
            new[] { "TyphoonB", "Gen AttackTyphs1" },
            new[] { "PA_ArchlightBomber", "Alien RocketLauncher", "PA_Warrior", "jet", "SciFi_Ship_Escort-FBX", "Scifi_Ship_Cruiser-FBX",
                "alienGLauncher", "CanonLaser", "BigGun", "dishBase", "Tower Rapid FIre", "alienGen", "alienCity" },
            new[] { "AlienGrenade", "Fireball", "EnemyBolt", "EnemyMuzzleFlash1", "ALienBigBang", "SpaceBigBang", "PavewayPop",
                "BigShipHit", "NuclearBomb" }).AddComponent<GameControllerLfive>();
        controller.startWait = 2f;
        controller.escortIntro = Sound("EscortIntro");
        controller.ADmanag = Ads();
        controller.mTut = DialogText;
        controller.moveTut = Dialog;
        controller.warningTXT = Panel("Warning", false);
        controller.GameOverAnim = Panel("GameOver", false);
        controller.Reinforce = Panel("Reinforce", false);
        controller.RestartAnim = Panel("Restart", false);
        controller.QuitAnim = Panel("Quit", false);
        Labels(new GameObject("PauseMenu").AddComponent<mLangGameTwo>());
        // The city sits at z = 100. Child positions are local, so Gunspot1 at (-10, 5, 0) lies at
        // (-10, 5, 100) in Unity's terms, and EnemySpawn lies at the city's origin.
        var city = new GameObject("CityBlock");
        city.transform.position = new Vector3(0f, 0f, 100f);
        var mover = city.AddComponent<CityMover>();
        mover.gunspot1 = Child("Gunspot1", city, new Vector3(-10f, 5f, 0f)).transform;
        mover.gunspot2 = Child("Gunspot2", city, new Vector3(10f, 5f, 0f)).transform;
        mover.gunspot3 = Child("Gunspot3", city, new Vector3(0f, 5f, -10f)).transform;
        mover.gunspot4 = Child("Gunspot4", city, new Vector3(0f, 5f, 10f)).transform;
        mover.enemyspawn1 = Child("EnemySpawn", city).transform;
        // Mirrors the Level03 wingman, but with FAboat and no energy ball child.
        var wingboat = Body(new GameObject("Wingboat"), 1f);
        wingboat.tag = "Friendly";
        var boat = wingboat.AddComponent<FAboat>();
        boat.player = player.transform;
        boat.playerRB = player.rigidbody;
        boat.Ppop = Fx("Ppop");
        boat.kaboom = Fx("kaboom");
        wingboat.SetActive(false);
    }

    public static void Level06()
    {
        // Every one of these names starts with "Terrain", so Prefab also gives each template a
        // rigidbody and a velocity.
        string[] terrain = { "TerrainStart1", "TerrainStart2", "TerrainFR", "TerrainFL", "TerrainDuck1", "TerrainUp1", "TerrainTurret",
            "TerrainWorm1", "TerrainWorm2", "TerrainFlatPlain", "TerrainPotal1" };
        // Concat keeps order: the GoodGuys pool lists the eleven terrain pieces first, then the
        // three other names.
        var controller = Level(
            terrain.Concat(new[] { "Space station", "TyphoonB", "Gen AttackTyphs1" }).ToArray(),
            new[] { "alienGen" },
            new[] { "EnemyBolt", "EnemyMuzzleFlash1", "ALienBigBang", "SpaceBigBang" }).AddComponent<GameControllerLsix>();
        controller.startWait = 2f;
        controller.background = Sound("Background");
        controller.portalEnter = Sound("PortalEnter");
        // Own puts these particle systems under the controller's object, so they are active
        // together with it.
        controller.snow = Own("Snow", controller.gameObject);
        controller.speedlines = Own("Speedlines", controller.gameObject);
        controller.player = player;
        controller.friendlyAlien = new GameObject("FriendlyAlien");
        controller.ADmanag = Ads();
        controller.mTut = DialogText;
        controller.moveTut = Dialog;
        controller.GameOverAnim = Panel("GameOver", false);
        controller.RestartAnim = Panel("Restart", false);
        controller.QuitAnim = Panel("Quit", false);
        Labels(new GameObject("PauseMenu").AddComponent<mLangGame>());
    }

    /// <summary>
    /// Builds level seven. It has no sounds on the controller, and it makes the ads object without
    /// handing it to the controller.
    /// </summary>
    public static void Level07()
    {
        var controller = Level(
            new[] { "TyphoonB", "Gen AttackTyphs1" },
            new[] { "AlienHades", "PA_ArchlightBomber", "Alien convoy Engine", "Alien convoy carriage", "PrisonShip", "SetPieceDG1",
                "alienGen", "AlienBoat", "Wind_turbine", "AlienScout", "probe" },
            new[] { "EnemyBolt", "EnemyMuzzleFlash1", "ALienBigBang", "SpaceBigBang" }).AddComponent<GameControllerLseven>();
        controller.startWait = 2f;
        controller.mTut = DialogText;
        controller.moveTut = Dialog;
        controller.GameOverAnim = Panel("GameOver", false);
        controller.Reinforce = Panel("Reinforce", false);
        controller.RestartAnim = Panel("Restart", false);
        controller.QuitAnim = Panel("Quit", false);
        controller.friendlywarning = Panel("FriendlyWarning", false);
        controller.friendlyAlien = new GameObject("FriendlyAlien");
        // Camera.main finds the "Main Camera" object tagged MainCamera that Level made, and Level
        // also added the Animation returned here.
        controller.cam = Camera.main.GetComponent<Animation>();
        Ads();
        // This object has no field pointing at it, so its tag is the only thing that links it to
        // the scripts.
        var warning = new GameObject("WarningText") { tag = "WarningText" };
        warning.AddComponent<Text>();
        Labels(new GameObject("PauseMenu").AddComponent<mLangGameTwo>());
    }

    // The objects that every level has; returns the controller's object.
    static GameObject Level(string[] goodGuys, string[] badGuys, string[] fireShots)
    {
        prefabs = new Dictionary<string, GameObject>();
        // The player uses a sphere of radius 1 with no gravity, tagged "Player".
        player = Body(new GameObject("Player") { tag = "Player" }, 1f);
        player.AddComponent<PlayerController>();
        var camera = new GameObject("Main Camera") { tag = "MainCamera" };
        camera.transform.position = new Vector3(0f, 3f, -10f);
        camera.AddComponent<Camera>();
        camera.AddComponent<AudioSource>();
        camera.AddComponent<Animation>();
        new GameObject("Directional Light") { tag = "mainlight" }.AddComponent<Light>();
        var backdrop = new GameObject("Backdrop");
        backdrop.AddComponent<Animator>();
        // The boundary sits at the backdrop's origin, tagged "boundary".
        Child("Boundary", backdrop, Vector3.zero, "boundary");
        Pool("GoodGuys", goodGuys);
        Pool("BadGuys", badGuys);
        Pool("FireShots", fireShots);
        // Dialog is replaced on every level load. It starts closed, and its text is a child of the
        // panel.
        Dialog = Panel("Dialog", false);
        DialogText = Child("DialogText", Dialog.gameObject).AddComponent<Text>();
        return new GameObject("GameController");
    }

    static GameObject Ads()
    {
        var ads = new GameObject("AdManager");
        ads.AddComponent<AdManagerScript>();
        return ads;
    }

    /// <summary>
    /// Gives each pool its own object with a SpawnPool whose poolName equals the object's name. Its
    /// prefab list follows the order of names, and every entry is a template from Prefab, so a name
    /// that appears twice refers to one template.
    /// </summary>
    static void Pool(string name, string[] names)
    {
        var pool = new GameObject(name).AddComponent<SpawnPool>();
        pool.poolName = name;
        pool.prefabs = names.Select(n => Prefab(n).transform).ToList();
    }

    /// <summary>
    /// The parent is set before localPosition, so the offset is measured from the parent. By
    /// default the child sits at the parent's origin, tagged "Untagged".
    /// </summary>
    static GameObject Child(string name, GameObject parent, Vector3 local = default, string tag = "Untagged")
    {
        var child = new GameObject(name) { tag = tag };
        child.transform.parent = parent.transform;
        child.transform.localPosition = local;
        return child;
    }

    /// <summary>
    /// The panel's open state lives only in the IsOpen bool that the run loop reads and writes. The
    /// panel has no parent.
    /// </summary>
    static Animator Panel(string name, bool open)
    {
        var panel = new GameObject(name).AddComponent<Animator>();
        panel.SetBool("IsOpen", open);
        return panel;
    }

    static Button LevelButton(string name)
    {
        var button = new GameObject(name).AddComponent<Button>();
        button.interactable = false;
        return button;
    }

    /// <summary>
    /// Each sound is a top-level object of its own, not a child of the controller.
    /// </summary>
    static AudioSource Sound(string name) => new GameObject(name).AddComponent<AudioSource>();

    // Every label of a language script, each on its own object, with the scene's own wording.
    static void Labels(MonoBehaviour script)
    {
        foreach (var field in script.GetType().GetFields().Where(f => f.FieldType == typeof(Text)))
        {
            var label = Child(field.Name, script.gameObject).AddComponent<Text>();
            label.text = field.Name;
            field.SetValue(script, label);
        }
    }

    /// <summary>
    /// Adds a rigidbody without gravity and a sphere collider with the given radius, solid unless
    /// trigger is true. It returns the same object, which lets callers chain a tag onto it.
    /// </summary>
    static GameObject Body(GameObject go, float radius, bool trigger = false)
    {
        go.AddComponent<Rigidbody>().useGravity = false;
        var collider = go.AddComponent<SphereCollider>();
        collider.radius = radius;
        collider.isTrigger = trigger;
        return go;
    }

    // A particle system that its object plays itself.
    static ParticleSystem Own(string name, GameObject parent) => Child(name, parent).AddComponent<ParticleSystem>();

    // A particle-system prefab that the scripts spawn.
    static ParticleSystem Fx(string name)
    {
        if (!prefabs.TryGetValue(name, out GameObject prefab))
        {
            prefab = new GameObject(name);
            prefab.AddComponent<ParticleSystem>();
            prefab.SetActive(false);
            prefabs[name] = prefab;
        }
        return prefab.GetComponent<ParticleSystem>();
    }

    // The prefab of that name: an inactive template with the project's component where it has one.
    static GameObject Prefab(string name)
    {
        if (prefabs.TryGetValue(name, out GameObject prefab))
        {
            return prefab;
        }
        var go = new GameObject(name);
        // The template is deactivated before any component is added. Only copies that
        // SpawnPool.Spawn activates are live; the template itself stays inactive.
        go.SetActive(false);
        prefabs[name] = go;
        // Names without a case, such as "jet", "EnemyBolt" or "GuidedMissile", stay bare inactive
        // objects. Names starting with "Terrain" get more after the switch.
        switch (name)
        {
            case "Globemaster":
                Body(go, 2f).tag = "Friendly";
                var globe = go.AddComponent<GlobeMContoller>();
                globe.kaboom = Fx("kaboom");
                globe.contrail = Own("Contrail", go);
                globe.bigsmoke = Fx("bigsmoke");
                globe.globeMbigpop = Fx("globeMbigpop");
                // The engine child sits 3 units along x and carries its own trigger collider,
                // separate from the body's solid sphere.
                var engine = Child("Engine", go, new Vector3(3f, 0f, 0f)).AddComponent<GlobeEngShot>();
                engine.gameObject.AddComponent<SphereCollider>().isTrigger = true;
                engine.smoke = Fx("smoke");
                engine.trail = Fx("trail");
                engine.pop = Fx("pop");
                engine.fire = Fx("fire");
                break;
            // TyphoonB skips Body: its capsule collider sits on the root and a box collider sits
            // on a "Wings" child.
            case "TyphoonB":
                go.tag = "TyphoonB";
                go.AddComponent<Rigidbody>().useGravity = false;
                var typhoon = go.AddComponent<TyphoonContoller>();
                typhoon.caps = go.AddComponent<CapsuleCollider>();
                typhoon.box = Child("Wings", go).AddComponent<BoxCollider>();
                typhoon.mesh = go.AddComponent<MeshRenderer>();
                typhoon.kaboom = Fx("kaboom");
                typhoon.globeMbigpop = Fx("globeMbigpop");
                typhoon.smokyTrail = Fx("smokyTrail");
                break;
            case "Alien RocketLauncher":
                Body(go, 2f);
                var launcher = go.AddComponent<GtATarget>();
                // These nested Prefab calls build AlienRocket and GuidedBomb as cached templates,
                // even though neither appears in a pool list.
                launcher.shot = Prefab("AlienRocket");
                launcher.Gbomb = Prefab("GuidedBomb");
                launcher.firepop = Own("FirePop", go);
                launcher.turnspeed = 5f;
                // The markers sit 3 units above the launcher. Only the red one comes from Marker;
                // unlike Markers, no scripts are added to either one here.
                GameObject bombMarkers = Child("Markers", go, new Vector3(0f, 3f, 0f));
                launcher.redlock = Marker("RedLock", bombMarkers);
                launcher.greenlock = Child("GreenLock", bombMarkers);
                break;
            case "AlienRocket":
                // A rocket is a trigger sphere of radius 0.5 tagged "EnemyFire".
                Body(go, 0.5f, true).tag = "EnemyFire";
                var rocket = go.AddComponent<EMaa>();
                rocket.speed = 20f;
                rocket.turnspeed = 2f;
                rocket.boltpop = Fx("boltpop");
                rocket.trail = Fx("trail");
                rocket.whoosh = go.AddComponent<AudioSource>();
                break;
            case "AlienHades":
                go.tag = "EnemyAircraft";
                go.AddComponent<Rigidbody>().useGravity = false;
                var hades = go.AddComponent<HadesScript>();
                hades.capsone = go.AddComponent<CapsuleCollider>();
                hades.turnspeed = 2f;
                hades.shotspawn = Child("ShotSpawn", go, new Vector3(0f, 0f, 2f)).transform;
                hades.ship = Child("Ship", go);
                hades.shield = Child("Shield", go);
                hades.globeMbigpop = Fx("globeMbigpop");
                // AirTarget adds a "Target" child with red and green markers and the GuidedMissile
                // template; the Hades script keeps no reference to it.
                AirTarget(go);
                break;
            case "AlienBoat":
                go.tag = "EnemyAircraft";
                go.AddComponent<Rigidbody>().useGravity = false;
                var alienBoat = go.AddComponent<alienBoatScript>();
                alienBoat.capsone = go.AddComponent<CapsuleCollider>();
                alienBoat.mesh = go.AddComponent<MeshRenderer>();
                alienBoat.anim = go.AddComponent<Animator>();
                alienBoat.splashes = Own("Splashes", go);
                alienBoat.BoltM = Prefab("EnemyBolt");
                alienBoat.shotspawn1 = Child("ShotSpawn1", go, new Vector3(-1f, 0f, 2f)).transform;
                alienBoat.shotspawn2 = Child("ShotSpawn2", go, new Vector3(1f, 0f, 2f)).transform;
                alienBoat.shotpop1 = Own("ShotPop1", go);
                alienBoat.shotpop2 = Own("ShotPop2", go);
                alienBoat.globeMbigpop = Fx("globeMbigpop");
                alienBoat.fireRate = 0.5f;
                AirTarget(go);
                break;
            case "Alien convoy Engine":
                go.tag = "EnemyAircraft";
                go.AddComponent<Rigidbody>().useGravity = false;
                var convoy = go.AddComponent<alienCEngineScript>();
                convoy.capsone = go.AddComponent<CapsuleCollider>();
                convoy.mesh = go.AddComponent<MeshRenderer>();
                convoy.shield = Child("Shield", go);
                convoy.BoltM = Prefab("EnemyBolt");
                convoy.shotspawn1 = Child("ShotSpawn1", go, new Vector3(-1f, 0f, 2f)).transform;
                convoy.shotspawn2 = Child("ShotSpawn2", go, new Vector3(1f, 0f, 2f)).transform;
                convoy.shotpop1 = Own("ShotPop1", go);
                convoy.shotpop2 = Own("ShotPop2", go);
                convoy.globeMbigpop = Fx("globeMbigpop");
                convoy.ringR = Child("RingR", go);
                convoy.ringL = Child("RingL", go);
                convoy.fireRate = 0.5f;
                AirTarget(go);
                break;
            case "SciFi_Ship_Escort-FBX":
                Body(go, 4f);
                var escort = go.AddComponent<AlienEscortScript>();
                escort.thisUn = go.AddComponent<Animator>();
                escort.enginFX = go.AddComponent<AudioSource>();
                escort.gunspawn = Child("GunSpawn", go, new Vector3(-3f, 0f, 5f)).transform;
                escort.gunspawnTwo = Child("GunSpawnTwo", go, new Vector3(3f, 0f, 5f)).transform;
                escort.kaboom = Fx("kaboom");
                escort.smoke = Own("Smoke", go);
                // Unlike AirTarget, AirTargetParent returns its script, so the escort can store it
                // in firing.
                escort.firing = AirTargetParent(go);
                GameObject engines = Child("Engines", go, new Vector3(0f, 0f, -6f));
                engines.AddComponent<SphereCollider>().radius = 2f;
                var escortEngines = engines.AddComponent<EscortEngs>();
                escortEngines.engL = Own("EngL", engines);
                escortEngines.engR = Own("EngR", engines);
                escortEngines.bustEng = Own("BustEng", engines);
                escortEngines.bigsplash = Own("BigSplash", engines);
                escortEngines.kaboom = Fx("kaboom");
                // The engine group drives the escort's own Animator instead of having one of its
                // own.
                escortEngines.bigTalienanim = escort.thisUn;
                // The engine group gets its own "Target" child, separate from the one
                // AirTargetParent put on the escort root.
                AirTarget(engines);
                break;
            case "Scifi_Ship_Cruiser-FBX":
                Body(go, 5f).tag = "BigShip";
                var cruiser = go.AddComponent<BigCruiserScript>();
                cruiser.anim = go.AddComponent<Animator>();
                cruiser.abndon = go.AddComponent<AudioSource>();
                cruiser.thrust = Own("Thrust", go);
                cruiser.dying = Own("Dying", go);
                break;
            case "alienGLauncher":
                // Here the body, tag and scripts all go on a "Launcher" child, while the root
                // template has no rigidbody. thisone points back to that root.
                GameObject body = Body(Child("Launcher", go), 1f);
                body.tag = "EnemyAircraft";
                var grenades = body.AddComponent<GrenadedLauncherScript>();
                grenades.flames = Own("Flames", body);
                grenades.thisone = go;
                AirTargetParent(body);
                break;
            case "AlienGrenade":
                go.AddComponent<Rigidbody>().useGravity = false;
                go.tag = "EnemyFire";
                var grenade = go.AddComponent<alienGrenadeScript>();
                grenade.coll = go.AddComponent<SphereCollider>();
                grenade.coll.isTrigger = true;
                grenade.shocks = Own("Shocks", go);
                break;
            case "Fireball":
                go.AddComponent<Rigidbody>().useGravity = false;
                go.tag = "EnemyFire";
                var fireball = go.AddComponent<Fireball>();
                fireball.coll = go.AddComponent<SphereCollider>();
                fireball.coll.isTrigger = true;
                fireball.speed = 10f;
                fireball.boltpop = Fx("boltpop");
                fireball.fireball = Own("Flame", go);
                fireball.smoke = Own("Smoke", go);
                break;
            case "CanonLaser":
                go.AddComponent<FireBallCannon>().fireball = Own("Fireball", go);
                break;
            case "alienGen":
                go.tag = "General";
                var general = go.AddComponent<alienGeneralScript>();
                general.main = go.AddComponent<Animator>();
                general.subship = Child("Subship", go).AddComponent<Animator>();
                general.cannon = Child("Cannon", go).AddComponent<Animator>();
                general.bigEngine = Own("BigEngine", go);
                general.littleengs = Own("LittleEngines", go);
                general.away = go.AddComponent<AudioSource>();
                general.arrive = Child("Arrive", go).AddComponent<AudioSource>();
                var firing = go.AddComponent<generalFiring>();
                firing.gunspawn = Child("GunSpawn", go, new Vector3(-2f, 0f, -3f)).transform;
                firing.gunspawnTwo = Child("GunSpawnTwo", go, new Vector3(2f, 0f, -3f)).transform;
                // The general's targets object gets the general's main Animator as genAnim.
                general.targets = GenTarget(go, general.main);
                break;
            case "alienCity":
                go.AddComponent<AlienCityScript>();
                break;
            case "PrisonShip":
                var cage = go.AddComponent<CageFuncs>();
                cage.prisoners = Own("Prisoners", go);
                cage.freePrisoners = Own("FreePrisoners", go);
                cage.blast = Own("Blast", go);
                break;
            case "SetPieceDG1":
                var dogfight = go.AddComponent<typhoonDGscript>();
                dogfight.shots = Own("Shots", go);
                dogfight.cannon = go.AddComponent<AudioSource>();
                go.AddComponent<typhshoot>();
                break;
            case "Wind_turbine":
                go.AddComponent<Windturbine>();
                break;
            case "ALienBigBang":
                go.AddComponent<Rigidbody>().useGravity = false;
                go.AddComponent<AlienBangScript>();
                break;
            case "Gen AttackTyphs1":
                go.AddComponent<DespawnFunc2>();
                break;
            case "PA_Warrior":
                Child("Body", go).AddComponent<deadAlien>();
                break;
            case "TerrainTurret":
                // The turret sits at (45, 12, 0) on the terrain piece, aims at the player of the
                // current level, and uses the piece itself as its Ground.
                var turret = Child("Turret", go, new Vector3(45f, 12f, 0f)).AddComponent<GtATargetcopy>();
                turret.target = player.transform;
                turret.Ground = go.transform;
                turret.shot = Prefab("EnemyBolt");
                break;
        }
        // Runs after the switch, so TerrainTurret gets its turret first and then the rigidbody. No
        // terrain case adds a rigidbody earlier, so each piece ends up with one.
        if (name.StartsWith("Terrain"))
        {
            // Scrolls towards the player, as the piece's clip does.
            go.AddComponent<Animation>();
            go.AddComponent<Rigidbody>().useGravity = false;
            // The velocity is set on the template: at -40 units per second along z, a piece at z =
            // 400 would reach z = 0 after 10 seconds.
            go.rigidbody.velocity = new Vector3(0f, 0f, -40f);
        }
        return go;
    }

    // The red marker: a trigger that a tap's ray can hit.
    static GameObject Marker(string name, GameObject parent)
    {
        // The marker is tagged "NoHit", sits at its parent's origin, and is a trigger sphere of
        // radius 3.
        GameObject marker = Child(name, parent, Vector3.zero, "NoHit");
        var collider = marker.AddComponent<SphereCollider>();
        collider.isTrigger = true;
        collider.radius = 3f;
        return marker;
    }

    // The markers under a targeting script: the red one, which hides itself, and the green one.
    static (GameObject red, GameObject green) Markers<TRed, TGreen>(MonoBehaviour target)
        where TRed : MonoBehaviour where TGreen : MonoBehaviour
    {
        // The TRed type must have a public field named "gamob"; otherwise GetField returns null
        // and the SetValue call throws. That field is pointed at the red marker's own object,
        // while the green marker only gets TGreen with no fields set.
        GameObject markers = Child("Markers", target.gameObject);
        GameObject red = Marker("RedLock", markers);
        typeof(TRed).GetField("gamob").SetValue(red.AddComponent<TRed>(), red);
        GameObject green = Child("GreenLock", markers);
        green.AddComponent<TGreen>();
        // Returns the pair so callers can assign both lock fields in one deconstruction.
        return (red, green);
    }

    static void AirTarget(GameObject owner)
    {
        // Used only for its effect: the target script is reached through the owner's "Target"
        // child.
        var target = Child("Target", owner).AddComponent<airTargetScript>();
        (target.redlock, target.greenlock) = Markers<airTargets, airTgreen>(target);
        target.Gmissile = Prefab("GuidedMissile");
    }

    static airTargetScriptParent AirTargetParent(GameObject owner)
    {
        var target = Child("Target", owner).AddComponent<airTargetScriptParent>();
        (target.redlock, target.greenlock) = Markers<airTargetsP, airTgreenP>(target);
        target.Gmissile = Prefab("GuidedMissile");
        return target;
    }

    static GameObject GenTarget(GameObject owner, Animator general)
    {
        // This child is named "Targets" rather than "Target", and GenTarget returns its object,
        // not the script.
        var target = Child("Targets", owner).AddComponent<GenairTargetScriptParent>();
        (target.redlock, target.greenlock) = Markers<GenairTargets, GenairTgreen>(target);
        target.Gmissile = Prefab("GuidedMissile");
        target.genAnim = general;
        return target.gameObject;
    }
}
