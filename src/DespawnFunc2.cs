/*
 * Returns this object to the GoodGuys pool.
 */
using UnityEngine;
using PathologicalGames;

public class DespawnFunc2 : MonoBehaviour {

	void despawnit() {
		PoolManager.Pools ["GoodGuys"].Despawn (transform);
	}
}
