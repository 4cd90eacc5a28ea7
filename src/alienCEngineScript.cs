/*
 * Drives a pooled enemy engine that gets one impulse push after spawning and then weaves sideways
 * on a sine wave with matching roll. Once shielddown sets attacked, it turns toward the player and
 * fires alternately from two spawn points. FixedUpdate carries the movement and starts PredShoot1
 * each physics step while attacked; nextFire limits real shots to one per fireRate seconds. Tagged
 * trigger hits lower or zero health. At zero it spawns a pop, counts Globals.cEngs once per life,
 * despawns to the BadGuys pool and hides its rings and the child lock marker.
 */
using UnityEngine;
using System.Collections;
using System;
using Holoville.HOTween;
using PathologicalGames;

public class alienCEngineScript : MonoBehaviour {
		
	
	public int health;
	public CapsuleCollider capsone;
	public MeshRenderer mesh;
	public GameObject shield;
	
	//Attack AI
	private float speed;
	public GameObject BoltM;
	
	public Transform shotspawn1;
	public Transform shotspawn2;
	public ParticleSystem shotpop1;
	public ParticleSystem shotpop2;
	
	
	//explosion variables
	private Quaternion startRotation;
	private Vector3 popP;
	private Transform smokepos;
	public ParticleSystem globeMbigpop;
	
	//movement variables
	private Vector3 shotspeed;
	private Vector3 shotrotate;
	private Vector3 xpos;
	private float randpi;
	private float randsp;
	private bool enterCoR;
	private float nextFire;
	public float fireRate;
	private bool LRfire;
	
	private airTargetScript firing;
	
	private bool score;
	
	private bool gettime;
	private float timet;
	
	public GameObject ringR;
	public GameObject ringL;
	
	public GameObject playerpos;
	private Quaternion faceRotation;
	private bool attacked;
	private bool thrust;
	private bool dead;
	
	// Use this for initialization
	void Start () {
		
		dead = false;
		thrust = true;
		attacked = false;
		score = true;
		firing = gameObject.GetComponentInChildren<airTargetScript>();	
		
		randpi = UnityEngine.Random.Range(-3.14f, 3.14f);
		
		
		speed = -40f;
		
		startRotation = rigidbody.transform.rotation;
		
		LRfire = true;
		
		rigidbody.rotation = Quaternion.Euler (0, 180, rigidbody.velocity.x * 0.5f);
		
		playerpos = GameObject.FindGameObjectWithTag("Player");
		
		
	}
	// Update is called once per frame
	void FixedUpdate () {
		// Once gettime is set, timet records the current level time, and the weave below is
		// measured from it.
		if(gettime){					
			timet = Time.timeSinceLevelLoad;			
			gettime = false;
		}
		
		// Example: with 0 elapsed the argument is 4.716, close to three halves of pi, so x
		// velocity starts near -20. It then swings between -20 and 20 every 2.09 seconds. Only x
		// is replaced; y and z velocity carry over.
		xpos.x = Mathf.Sin ((1.572f + Time.timeSinceLevelLoad - timet)*3) * 20f;
		xpos.y = rigidbody.velocity.y;
		xpos.z = rigidbody.velocity.z;
		rigidbody.velocity = xpos;
		if(!dead){
			// Rolls by the sideways velocity in degrees, so up to 20 degrees at the widest point
			// of the weave.
			rigidbody.rotation = Quaternion.Euler (0, 180, rigidbody.velocity.x * 1f);
		}
		
		// Runs on the first physics step after Start or OnSpawned. Velocity is cleared, and speed
		// -40 pushes the engine opposite its forward direction.
		if(thrust){
			rigidbody.velocity = new Vector3(0,0,0);
			rigidbody.AddForce(transform.forward * speed, ForceMode.Impulse);
			thrust = false;
		}
		
		if(attacked){
			StartCoroutine(PredShoot1());
		}
		
	}
	
	void OnTriggerEnter(Collider other){
		popP = other.transform.position;
		
		if (other.tag == "Amraam" || other.tag == "PlayerBomb" || other.tag == "solid"){
		       			health = 0;
		}
		if(other.tag == "weaponfire"){
			health = health - 1;						
		}
		
		if(other.tag == "pop" || other.tag == "EnemyFire"){
			return;
		}
		
		if(other.tag == "Player"){
			health = 0;
		}

		if(health == 0){
			dead = true;
			PoolManager.Pools["FireShots"].Spawn(globeMbigpop, popP, startRotation);
			// The score flag keeps Globals.cEngs from counting twice if another hit arrives in the
			// same life.
			if(score){Globals.cEngs++;score = false;}
			PoolManager.Pools["BadGuys"].Despawn(transform);
			rigidbody.rotation = Quaternion.Euler (0, 180, 0);
			mesh.enabled = false;
			capsone.enabled = false;
			ringR.SetActive(false);
			ringL.SetActive(false);
			firing.fire= false;
			firing.redlock.SetActive(false);
		}
	}
	
	void OnSpawned(){		
		Globals.cEngsCNT ++;
		playerpos = GameObject.FindGameObjectWithTag("Player");
		score = true;
		shield.SetActive(true);
		health = 5;
		speed = -40f;
		
		gameObject.rigidbody.useGravity = false;					
		rigidbody.angularVelocity = new Vector3(0f,0f,0f);		
		rigidbody.velocity = new Vector3(0f,0f,0f);	
		rigidbody.rotation = 	Quaternion.Euler (0, 180, rigidbody.velocity.x * 0.5f);	
		mesh.enabled = true;
		capsone.enabled = true;
		enterCoR = true;
		ringR.SetActive(true);
		ringL.SetActive(true);
		attacked = false;
		thrust = true;
		dead = false; 
	}
	
	void OnDespawned(){
		attacked = false;
		mesh.enabled = true;
		capsone.enabled = true;
		
		rigidbody.angularVelocity = new Vector3(0f,0f,0f);		
		rigidbody.velocity = new Vector3(0f,0f,0f);		

	}
	
	
	public IEnumerator PredShoot1(){
		
		// Turns at most 8 degrees toward the player per call, then adds a small roll from the
		// sideways velocity.
		faceRotation = Quaternion.LookRotation(playerpos.transform.position - transform.position);
		rigidbody.MoveRotation( Quaternion.RotateTowards(transform.rotation, faceRotation, 8));
		rigidbody.rotation = rigidbody.rotation * Quaternion.Euler(0, 0, rigidbody.velocity.x * 0.3f);
		
		if (Time.time > nextFire && health > 0f){
			
			if(LRfire)
			{
				Transform bolt = PoolManager.Pools["FireShots"].Spawn(BoltM, shotspawn1.position , shotspawn1.rotation);
				PoolManager.Pools["FireShots"].Despawn(bolt, 2.0f);
				shotpop1.Play();
				nextFire = Time.time + fireRate;
			}
			
			if(!LRfire)
			{
							
				Transform bolt = PoolManager.Pools["FireShots"].Spawn(BoltM, shotspawn2.position , shotspawn2.rotation);
				PoolManager.Pools["FireShots"].Despawn(bolt, 2.0f);
				shotpop2.Play();
				nextFire = Time.time + fireRate;
			}
			LRfire = !LRfire;
		}
		yield return new WaitForSeconds (0.10f);
		
	}
	
	public void shielddown(){
		attacked = true;
	}
	
}
