/*
 * Drives a pooled enemy that spins and throws grenades while it is between z 70 and z 0, and
 * removes itself when hit by the player or player weapons. The pooled object is the parent
 * transform, so every despawn targets transform.parent. FixedUpdate switches between two flags:
 * enterOn arms firing on entering the zone, and enterOff disarms it once z drops below 0.
 */
using UnityEngine;
using PathologicalGames;

public class GrenadedLauncherScript : MonoBehaviour {

	//control variables
	public ParticleSystem flames;

	//script variables
	private bool enterOn;
	private bool enterOff;
	private float nextFire;
	private float fireRate;
	private bool fireenabled;
	private Vector3 pos;
	private airTargetScriptParent firing;
	private int health;
	public GameObject thisone;
	//ai 1 intializing variables and parameters
	void OnSpawned() {
		// OnSpawned repeats Start's reset because pooled objects are reused, and it also counts
		// each spawn.
		Globals.GlauncherCNT++;
		enterOn = true;
		enterOff = true;
		nextFire = 0.0f;
		fireenabled = false;
		fireRate = 2.0f;
		firing = gameObject.GetComponentInChildren<airTargetScriptParent> ();
		health = 40;
	}
	
	void Start () {
		enterOn = true;
		enterOff = true;
		nextFire = 0.0f;
		fireenabled = false;
	 	fireRate = 2.0f;
		firing = gameObject.GetComponentInChildren<airTargetScriptParent> ();
		health = 40;
	}
	
	void FixedUpdate () {
		//check if shouldnt exist
		if(transform.position.z < -5.0f || transform.position.y < -50.0f) {
			PoolManager.Pools ["BadGuys"].Despawn (transform.parent);
		}
		//check point where to turn on
		if (enterOn) {
			if(transform.position.z < 70.0f) {
				if(transform.position.z > 0.0f) {
					flames.Play();
					enterOn = false;
					enterOff = true;
					fireenabled = true;
					// The first grenade comes a second after entry, then one every fireRate (2 s):
					// entering at t = 10 gives shots just after 11, 13 and 15.
					nextFire = Time.time + 1.0f;
					rigidbody.angularVelocity = new Vector3 (0.0f,5.0f,0.0f);
				}
			}
		}


		//check point to turn them off and reset flags
		if (enterOff) {
			if(transform.position.z < 0.0f) {
				flames.Stop ();
				enterOff = false;
				enterOn = true;
				fireenabled = false;
				rigidbody.angularVelocity = Vector3.zero;
			}		
		}
		//firing code

		if ((Time.time > nextFire) && fireenabled) {
			pos = transform.position;
			pos.y = transform.position.y + 3.4f;
			// Each grenade starts 3.4 units above this object and goes back to the pool after 10
			// seconds.
			Transform temp = PoolManager.Pools ["FireShots"].Spawn ("AlienGrenade", pos, Quaternion.identity);
			PoolManager.Pools ["FireShots"].Despawn (temp,10.0f);
			nextFire = Time.time + fireRate;
		}
		

	}

	void OnTriggerEnter (Collider other) {
		if (other.tag == "pop") {
						return;
				}
		if (( (other.tag == "Player")||(other.tag == "Amraam")||(other.tag == "Friendly")||(other.tag == "PlayerBomb"))) {
			PoolManager.Pools ["FireShots"].Spawn ("ALienBigBang", transform.position, transform.rotation);
			// Despawning does not end this call, so the counter and the child targeting reset
			// below still run.
			PoolManager.Pools["BadGuys"].Despawn(transform.parent);
			Globals.Glauncher++;
			firing.fire=false;
			firing.redlock.SetActive(false);
			fireenabled = false;
		}
	}
}
