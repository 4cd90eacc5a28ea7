/*
 * Controls a pooled enemy that turns toward the object tagged Player, fires bolts from shotspawn
 * when fire is called, and is destroyed by hits. Damage comes in through OnTriggerEnter and
 * OnCollisionEnter. Once health is 0, it despawns, spawns a burst effect, counts one kill per
 * spawn and hides its ship, shield and collider. OnSpawned restores those parts and sets health to
 * 5, and OnDespawned sets Globals.SpawnEnable.
 */
using UnityEngine;
using PathologicalGames;

public class HadesScript : MonoBehaviour {

	//control Variables
	private GameObject target;
	private Quaternion faceRotation;
	public float turnspeed;
	public Vector3 aimoffset;
	private Quaternion turnt;
	private Vector3 spawnPosition;
	public Transform shotspawn;
	public int health;
	
	public CapsuleCollider capsone;
	public GameObject ship;
	public GameObject shield;
	public ParticleSystem globeMbigpop;

	//game flags
	private bool score;

	private airTargetScript firing;

	private bool fireenab;
	private Transform bolty;

	//ai 1 intializing variables and parameters
	
	void Start () {
		// The target is found once; if nothing is tagged Player, Update does nothing.
		target = GameObject.FindGameObjectWithTag("Player");
		score = true;
		firing = gameObject.GetComponentInChildren<airTargetScript> ();
		fireenab = true;
	}
	
	void Update () {
		if (target == null) {
			return;
		}
		faceRotation = Quaternion.LookRotation(new Vector3((target.transform.position.x) - (aimoffset.x) - (transform.position.x), 
		                                                   (target.transform.position.y - aimoffset.y) - (transform.position.y), 
		                                                   (target.transform.position.z - aimoffset.z) - (transform.position.z)));
		// RotateTowards turns at most turnspeed degrees per frame, not per second; the next line
		// then zeroes roll so the model stays level.
		turnt = Quaternion.RotateTowards(transform.rotation, faceRotation, turnspeed);	
		turnt = Quaternion.Euler(turnt.eulerAngles.x, turnt.eulerAngles.y, 0.0f);
		transform.rotation = turnt;
	}

	void OnCollisionEnter (Collision other) {
		Debug.Log(other.collider.tag);


		if ((other.collider.tag == "Player")||(other.collider.tag == "solid")) {
			// This only sets health; the despawn happens when a trigger hit next sees health at 0.
			health = 0;
		}
	}
		
		
		
	void OnTriggerEnter (Collider other){
		if (other.tag == "Amraam") {
			health = 0;
		}
		// Damage is applied before the pop and EnemyFire early return, and each weaponfire hit
		// costs 1, so five hits from the spawn health.
		if(other.tag == "weaponfire") {
			health -= 1;
		}
		if (( (other.tag == "pop")||(other.tag == "EnemyFire"))) {
			return;
		}
		if (( (other.tag == "Player")||(other.tag == "solid"))) {
			health = 0;
		}
		if (health == 0) {
			PoolManager.Pools["BadGuys"].Despawn(transform);
				// OnSpawned replaces this 30 with 5 when the pool reuses the object.
				health = 30;
				fireenab = false;
				PoolManager.Pools["FireShots"].Spawn(globeMbigpop, transform.position, transform.rotation);
				//score
				if (score){
						Globals.hades++;
						score = false;
				}
				
				ship.SetActive (false);
				capsone.enabled = false;
				firing.fire=false;
				firing.redlock.SetActive(false);
				shield.SetActive(false);
			
		}
	}

	void OnSpawned(){
		Globals.hadesCNT++;
		score = true;
		shield.SetActive (true);
		health = 5;
		ship.SetActive (true);
		capsone.enabled = true;
		fireenab = true;
	}

	void OnDespawned() {		
		Globals.SpawnEnable = true;
	}
	
	void fire() {
		
		if (fireenab) {
			bolty = PoolManager.Pools ["FireShots"].Spawn ("EnemyBolt", shotspawn.position, transform.rotation);
			// Each bolt goes back to the FireShots pool after one second.
			PoolManager.Pools ["FireShots"].Despawn (bolty, 1.0f);
		}
	}

	
}
