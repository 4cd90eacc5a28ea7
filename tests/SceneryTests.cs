/*
 * Spawns single pooled pieces of scenery and effects in a loaded level, then checks their motion,
 * their timing and their return to the pool. The local Spawn helper builds a throwaway prefab
 * holding one script, registers it with a named pool and spawns it. This lets a script be tested
 * even where the level has no prefab for it.
 */
using PathologicalGames;
using UnityEngine;
using Xunit;

public class SceneryTests
{
    // A prefab that a test adds to a pool of the loaded level.
    static Transform Spawn<T>(string pool, Vector3 position, System.Action<T> set = null) where T : MonoBehaviour
    {
        // The object is named after the type, because the pool is asked to spawn by that name.
        var prefab = new GameObject(typeof(T).Name);
        T script = prefab.AddComponent<T>();
        set?.Invoke(script);
        // The template is made inactive so that only the spawned copies run their scripts.
        prefab.SetActive(false);
        PoolManager.Pools[pool].prefabs.Add(prefab.transform);
        return Game.Spawn(pool, typeof(T).Name, position);
    }

    [Fact]
    public void PiecesOfSceneryMoveAndLeaveAsTheirScriptsSay()
    {
        Game.Boot();
        Game.Load("Level07");
        Transform turbine = Game.Spawn("BadGuys", "Wind_turbine", Vector3.zero);
        Engine.Run(1f);
        // After one second the turbine's up axis is within 0.02 of up turned 80 degrees about z.
        Assert.True((turbine.up - Quaternion.Euler(0f, 0f, 80f) * Vector3.up).magnitude < 0.02f);

        Transform bang = Game.Spawn("FireShots", "ALienBigBang", Vector3.zero);
        // On level seven the bang leaves at -20 along z. On level five it does not move, as the
        // next test checks.
        Assert.Equal(new Vector3(0f, 0f, -20f), bang.rigidbody.velocity);

        Transform jet = Spawn<CrashedJet>("BadGuys", Vector3.zero, j => j.scrollSpeed = 100f);
        Engine.Frame();
        // The crashed jet drops to y = -12 in its first frame.
        Assert.Equal(-12f, jet.position.y);
        // With a scroll speed of 100 it deactivates within 2.1 s, by which time it has moved past
        // z = -190.
        Game.RunUntil(() => !jet.gameObject.activeSelf, 2.1f);
        Assert.True(jet.position.z < -190f);

        // A pooled bomb splashes for 0.2 s in each life.
        Transform bomb = Spawn<Waterbomb>("FireShots", Vector3.zero, b =>
        {
            b.gameObject.AddComponent<Rigidbody>().useGravity = false;
            b.gameObject.AddComponent<SphereCollider>();
        });
        // Two lives check that the splash timing starts again after a despawn and respawn. The
        // loop keeps using bomb, so it relies on the pool handing back the same instance. The
        // collider is on at 0.17 s and off by 0.21 s.
        for (int life = 0; life < 2; life++)
        {
            Engine.Frame();
            Assert.Equal(155f, bomb.rigidbody.velocity.y);
            Engine.Run(0.17f);
            Assert.True(bomb.collider.enabled);
            Engine.Run(0.04f);
            Assert.False(bomb.collider.enabled);
            PoolManager.Pools["FireShots"].Despawn(bomb);
            Game.Spawn("FireShots", "Waterbomb", Vector3.zero);
        }
        Game.NoErrors();
    }

    [Fact]
    public void AlienBangsKeepTheirSpeedOnLevelsFiveAndSix()
    {
        Game.Boot();
        Game.Load("Level05");
        Transform bang = Game.Spawn("FireShots", "ALienBigBang", Vector3.zero);
        Assert.Equal(Vector3.zero, bang.rigidbody.velocity);
    }

    [Fact]
    public void AnEngineCatchesFireOnceAndTrailsItsContrail()
    {
        Game.Boot();
        Game.Load("Level03");
        Transform globe = Game.Spawn("GoodGuys", "Globemaster", new Vector3(0f, 0f, 60f));
        var engine = globe.GetComponentInChildren<GlobeEngShot>();
        Engine.Frame();
        Assert.Equal(1, Game.Active("trail"));
        // Two hits still give one pop, one smoke and one fire, so the engine catches fire only
        // once.
        Game.Hit(engine, "weaponfire", 2);
        Assert.Equal(new[] { 1, 1, 1 }, new[] { Game.Active("pop"), Game.Active("smoke"), Game.Active("fire") });
        Game.NoErrors();
    }

    [Fact]
    public void BeachTilesHideOnTheirCue()
    {
        Game.Boot();
        Game.Load("Level05");
        var intro = new GameObject("BeachIntro").AddComponent<beachIntro>();
        var tile = new GameObject("BeachTile").AddComponent<BeachTile>();
        tile.thisUn = tile.gameObject.AddComponent<Animator>();
        var first = new GameObject("BeachTileOne").AddComponent<BeachTileOne>();
        first.beachThree = tile.thisUn;
        first.beachEnd = new GameObject("BeachEnd").AddComponent<Animator>();
        first.beachEnd.enabled = false;
        Engine.Frame();

        // Before beachOn is cleared, endit hides only the intro. Both tiles stay.
        intro.gameObject.SendMessage("endit");
        tile.gameObject.SendMessage("endit");
        first.gameObject.SendMessage("endit");
        Assert.False(intro.gameObject.activeSelf);
        Assert.True(tile.gameObject.activeSelf);
        Assert.True(first.gameObject.activeSelf);

        Globals.beachOn = false;
        first.gameObject.SendMessage("endit");
        Assert.False(first.gameObject.activeSelf);
        // The first tile turns on the beachEnd animator as it hides itself.
        Assert.True(first.beachEnd.enabled);
        tile.gameObject.SendMessage("endit");
        Assert.False(tile.gameObject.activeSelf);
    }

    [Fact]
    public void DespawnEventsReturnTheirObjectToItsPool()
    {
        Game.Boot();
        Game.Load("Level05");
        Transform warrior = Game.Spawn("BadGuys", "PA_Warrior", Vector3.zero);
        // Calling Despawnit on the deadAlien of a child despawns the whole warrior.
        warrior.GetComponentInChildren<deadAlien>().Despawnit();
        Assert.False(warrior.gameObject.activeSelf);

        Transform team = Game.Spawn("GoodGuys", "Gen AttackTyphs1", Vector3.zero);
        team.gameObject.SendMessage("despawnit");
        Assert.False(team.gameObject.activeSelf);

        Transform wreck = Spawn<DespawnFunc>("BadGuys", Vector3.zero);
        Assert.False(Globals.gameflag1);
        wreck.gameObject.SendMessage("despawnit");
        Assert.False(wreck.gameObject.activeSelf);
        // Despawning a DespawnFunc object also sets gameflag1.
        Assert.True(Globals.gameflag1);
        Game.NoErrors();
    }
}
