/*
 * Despawns the parent, not this object, from the BadGuys pool.
 */
using UnityEngine;
using PathologicalGames;

public class deadAlien : MonoBehaviour {

    public void Despawnit() {
        PoolManager.Pools["BadGuys"].Despawn(transform.parent);
    }
}
