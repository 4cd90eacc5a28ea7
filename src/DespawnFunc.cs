/*
 * Returns this object to the BadGuys pool and sets Globals.gameflag1.
 */
using UnityEngine;
using PathologicalGames;

public class DespawnFunc : MonoBehaviour {

	void despawnit() {
		PoolManager.Pools ["BadGuys"].Despawn (transform);
		Globals.gameflag1 = true;
	}
}
