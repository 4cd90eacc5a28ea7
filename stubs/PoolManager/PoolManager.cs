// Replacement for the PoolManager object-pooling library (PathologicalGames), written from the
// members that the game scripts call: pools keep despawned instances and reuse them.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace PathologicalGames
{
    public static class PoolManager
    {
        public static readonly Dictionary<string, SpawnPool> Pools = new Dictionary<string, SpawnPool>();
    }

    // A component that a scene places, with its pool name and its prefabs.
    public class SpawnPool : MonoBehaviour
    {
        public string poolName;
        public List<Transform> prefabs = new List<Transform>();

        readonly Dictionary<Transform, Transform> prefabOf = new Dictionary<Transform, Transform>();
        readonly HashSet<Transform> spawned = new HashSet<Transform>();
        readonly List<Transform> despawned = new List<Transform>();
        // How many times each instance has been spawned, so a timer knows the life it was set in.
        readonly Dictionary<Transform, int> lives = new Dictionary<Transform, int>();

        void Awake() => PoolManager.Pools[poolName] = this;

        void OnDestroy()
        {
            if (PoolManager.Pools.TryGetValue(poolName, out SpawnPool pool) && pool == this)
            {
                PoolManager.Pools.Remove(poolName);
            }
        }

        public Transform Spawn(string prefabName, Vector3 pos, Quaternion rot)
        {
            Transform prefab = prefabs.FirstOrDefault(p => p.name == prefabName);
            if (prefab == null)
            {
                Debug.Log("SpawnPool " + poolName + ": no prefab named '" + prefabName + "'");
                return null;
            }
            return Spawn(prefab, pos, rot);
        }

        public Transform Spawn(GameObject prefab, Vector3 pos, Quaternion rot) => Spawn(prefab.transform, pos, rot);

        // Returns the instance's ParticleSystem, playing.
        public ParticleSystem Spawn(ParticleSystem prefab, Vector3 pos, Quaternion rot)
        {
            ParticleSystem system = Spawn(prefab.transform, pos, rot).GetComponent<ParticleSystem>();
            system.Play();
            return system;
        }

        // Reuses a despawned instance of the prefab or makes one; places and activates it and
        // sends OnSpawned to it and its children.
        public Transform Spawn(Transform prefab, Vector3 pos, Quaternion rot)
        {
            Transform instance = despawned.FirstOrDefault(t => t != null && prefabOf[t] == prefab);
            if (instance != null)
            {
                despawned.Remove(instance);
            }
            else
            {
                instance = (Transform)Instantiate(prefab);
                prefabOf[instance] = prefab;
            }
            instance.parent = null;
            instance.position = pos;
            instance.rotation = rot;
            spawned.Add(instance);
            lives[instance] = lives.GetValueOrDefault(instance) + 1;
            instance.gameObject.SetActive(true);
            foreach (GameObject go in Engine.Tree(instance.gameObject).Where(g => g.activeInHierarchy).ToList())
            {
                go.SendMessage("OnSpawned");
            }
            return instance;
        }

        // Sends OnDespawned, deactivates the instance and keeps it for reuse.
        public void Despawn(Transform instance)
        {
            if (instance == null || !spawned.Contains(instance))
            {
                Debug.Log("SpawnPool " + poolName + ": " + (instance == null ? "null" : instance.name) + " is not a spawned instance");
                return;
            }
            spawned.Remove(instance);
            foreach (GameObject go in Engine.Tree(instance.gameObject).ToList())
            {
                go.SendMessage("OnDespawned");
            }
            instance.gameObject.SetActive(false);
            despawned.Add(instance);
        }

        // Despawns after that much game time, unless this life of the instance has ended already.
        public void Despawn(Transform instance, float seconds) =>
            StartCoroutine(DespawnLater(instance, instance is null ? 0 : lives.GetValueOrDefault(instance), seconds));

        IEnumerator DespawnLater(Transform instance, int life, float seconds)
        {
            yield return new WaitForSeconds(seconds);
            if (spawned.Contains(instance) && lives[instance] == life)
            {
                Despawn(instance);
            }
        }
    }
}
