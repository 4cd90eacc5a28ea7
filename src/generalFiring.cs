/*
 * Fires enemy bolts from two gun points, but only on level 7. fireenab is set from Globals.level
 * at Start and on every pool spawn, and fireOne and fireTwo do nothing when it is false.
 */
using UnityEngine;
using PathologicalGames;

public class generalFiring : MonoBehaviour {
    public Transform gunspawn;
    public Transform gunspawnTwo;
    private bool fireenab;


	// Use this for initialization
    void Start () {
        fireenab = false;
        if (Globals.level == 7)
        {
            fireenab = true;
        }
	}


    void OnSpawned(){
        fireenab = false;
        if (Globals.level == 7)
        {
            fireenab = true;
        }
    }
	// Update is called once per frame
    void Update() {
	
	}

    void fireOne(){
        if (fireenab)
        {
            // The bolt takes this object's rotation. The flash uses the gun's rotation and is
            // parented here so it follows the shooter.
            PoolManager.Pools["FireShots"].Spawn("EnemyBolt",gunspawn.position, transform.rotation); 

            Transform flash=PoolManager.Pools["FireShots"].Spawn("EnemyMuzzleFlash1", gunspawn.position,gunspawn.rotation); 
            flash.parent = transform;
        }
    }
    void fireTwo() {
        if (fireenab)
        {
            PoolManager.Pools["FireShots"].Spawn("EnemyBolt",gunspawnTwo.position, transform.rotation); 


            Transform flash = PoolManager.Pools["FireShots"].Spawn("EnemyMuzzleFlash1", gunspawnTwo.position, gunspawnTwo.rotation); 
            flash.parent = transform;
        }
    }
}
