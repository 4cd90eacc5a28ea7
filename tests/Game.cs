using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps static state, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the example does, on a save folder of its own.
public static class Game
{
    public static string SaveFolder = Path.Combine(Path.GetTempPath(), "program-tests-" + Environment.ProcessId);

    public static void Boot(string language = "en_US.UTF-8", bool keepSave = false)
    {
        Engine.Reset();
        // The scripts' static fields start empty, as in a new process.
        foreach (var field in typeof(Globals).Assembly.GetTypes().SelectMany(t => t.GetFields(
            System.Reflection.BindingFlags.Static | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.NonPublic)))
        {
            field.SetValue(null, field.FieldType.IsValueType ? Activator.CreateInstance(field.FieldType) : null);
        }
        if (!keepSave && Directory.Exists(SaveFolder))
        {
            Directory.Delete(SaveFolder, true);
        }
        Engine.PersistentDataPath = SaveFolder;
        Environment.SetEnvironmentVariable("LANG", language);
        Scenes.Register();
        Engine.Start("MainMenu");
        Engine.Frame();
    }

    // Loads the scene as a level button would and runs its first frame.
    public static void Load(string scene)
    {
        Application.LoadLevel(scene);
        Engine.Frame();
        Engine.Frame();
    }

    // An active one where there is one (prefab templates are inactive).
    public static T Find<T>() where T : Component =>
        Engine.Objects<T>().OrderBy(c => c.gameObject.activeInHierarchy ? 0 : 1).First();

    // A new trigger tagged as given overlaps the target for a physics step, then goes.
    public static void Hit(Component target, string tag, int times = 1)
    {
        for (int i = 0; i < times; i++)
        {
            var bolt = new GameObject("Bolt") { tag = tag };
            bolt.transform.position = target.transform.position;
            bolt.AddComponent<SphereCollider>().isTrigger = true;
            Engine.Frame();
            Engine.Frame();
            UnityEngine.Object.Destroy(bolt);
            Engine.Frame();
        }
    }

    public static Transform Spawn(string pool, string prefab, Vector3 position) =>
        PathologicalGames.PoolManager.Pools[pool].Spawn(prefab, position, Quaternion.identity);

    public static void CloseDialog() => Scenes.Dialog.SetBool("IsOpen", false);

    public static void RunUntil(Func<bool> done, float maxSeconds)
    {
        float end = Time.time + maxSeconds;
        while (!done() && Time.time < end)
        {
            Engine.Frame();
        }
        Assert.True(done(), "not reached in " + maxSeconds + " s");
    }

    // Waits for the level's dialog panel to open, closes it as a player would, and returns its text.
    public static string NextDialog(float maxSeconds = 30f)
    {
        RunUntil(() => Scenes.Dialog.GetBool("IsOpen"), maxSeconds);
        string text = Scenes.DialogText.text;
        CloseDialog();
        return text;
    }

    // Runs until done, and returns which of the prefabs had an active instance on the way.
    public static string[] Seen(string[] prefabs, Func<bool> done, float maxSeconds)
    {
        var seen = new System.Collections.Generic.HashSet<string>();
        RunUntil(() =>
        {
            seen.UnionWith(prefabs.Where(p => Active(p) > 0));
            return done();
        }, maxSeconds);
        return prefabs.Where(seen.Contains).ToArray();
    }

    // Spawned instances of that prefab that are active now.
    public static int Active(string prefab) =>
        Engine.Objects<Transform>().Count(t => t.name == prefab + "(Clone)" && t.gameObject.activeInHierarchy);

    public static void NoErrors() => Assert.Empty(Engine.Errors);
}
