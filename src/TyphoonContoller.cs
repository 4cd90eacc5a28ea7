/*
 * Controls a pooled flying target that launches forward on spawn, takes damage from tagged
 * triggers, and on death tumbles under gravity trailing smoke. OnTriggerEnter lowers or zeroes
 * health according to the other collider's tag. When health reaches zero it spawns a pop effect,
 * counts the kill in Globals.typhoon once and calls shotTumble. OnSpawned and OnDespawned reset
 * health, physics and renderers so a pooled instance can be reused. Effects spawned from the
 * FireShots pool are parented here while alive and unparented on despawn.
 */
using UnityEngine;
using Holoville.HOTween;
using PathologicalGames;

public class TyphoonContoller : MonoBehaviour {

	private PlayerController player;
	public bool useGravity;
	public int health;
	/// <summary>
	/// Static, so every instance reads and writes the same value; Start sets it to 30 and
	/// shotTumble lowers it.
	/// </summary>
	public static float speed;
	public ParticleSystem kaboom;
	public CapsuleCollider caps;
	public BoxCollider box;
	
	//explosion variables
	private Quaternion startRotation;
	private Vector3 popP;
	private Transform smokepos;
	public ParticleSystem globeMbigpop;
	public ParticleSystem smokyTrail;
	public MeshRenderer mesh;
	
	private ParticleSystem engSmoke;
	private ParticleSystem bangs;
	private Vector3 shotrotate;
	private Transform TyphEngs;
	private Quaternion trailrot;
	
	private bool smoke;
	/// <summary>
	/// Guards the kill counter so each spawned life adds to Globals.typhoon at most once.
	/// </summary>
	private bool score;
	
	
	// Use this for initialization
	void Start () {
			
		score = true;			
		speed = 30;	
		rigidbody.velocity = transform.forward * speed;		
		smoke = false;
	
		startRotation = rigidbody.transform.rotation;
		
				
	}
	
	void OnTriggerEnter (Collider other){

		popP = other.transform.position;
			
		if(other.tag == "weaponfire"){
			health = health - 1;
			PoolManager.Pools["FireShots"].Spawn(globeMbigpop, transform.position, Quaternion.Euler(0,0,0));	
		}
		if (other.tag == "EnemyFire" || other.tag == "BCweap"){
			health = 0;
			PoolManager.Pools["FireShots"].Spawn(globeMbigpop, transform.position, Quaternion.Euler(0,0,0));	
		}
		// A pop trigger returns here, before the death check, so it never ends a life.
		if(other.tag == "pop"){
			return;
		}
		if(other.tag == "Player"){
			health = 0;
		}
		// Missile and aircraft collisions slow it to 15 and attach an explosion that then moves
		// with it. They also hide the mesh and both colliders.
		if(other.tag == "Amraam" || other.tag == "probe" || other.tag == "EnemyAircraft"){
			rigidbody.velocity = transform.forward * 15;
			bangs = PoolManager.Pools["FireShots"].Spawn(kaboom, transform.position, Quaternion.Euler(0,0,0));
			bangs.transform.parent = transform;
			health = 0;	
			caps.enabled = false;
			box.enabled = false;
			mesh.enabled = false;
		}
			
		if(health <= 0){				
			// Example: after OnSpawned sets 5, five weaponfire hits bring health to 0. Raising it
			// to 100000 keeps later weaponfire hits out of this branch, and score stops a second
			// count if another tag zeroes health again.
			health = 100000;
			PoolManager.Pools["FireShots"].Spawn(globeMbigpop, popP, startRotation);
			if(score){Globals.typhoon++; score = false; }
			shotTumble();
		}
    }
	void shotTumble(){
		if(!(smoke)){
			trailrot.y = 0.0f;
			engSmoke = PoolManager.Pools["FireShots"].Spawn(smokyTrail, transform.position, trailrot);
			engSmoke.transform.parent = transform;
			smoke = true;
		}			
		gameObject.rigidbody.useGravity = true;
		speed = Mathf.MoveTowards(speed, 0, 0.5f*Time.deltaTime);	
		shotrotate = rigidbody.angularVelocity;
		shotrotate.x = Mathf.MoveTowards(shotrotate.x, Random.Range(-5f, -1f), 0.5f);
		shotrotate.y = Mathf.MoveTowards(shotrotate.y, Random.Range(-15f, 15f), 2.0f);
		shotrotate.z = Mathf.MoveTowards(shotrotate.z, Random.Range(-30f, 30f), 5.0f);
		rigidbody.angularVelocity = shotrotate;
	}
	
	void OnSpawned(){
		smoke = false;
		health = 5;
		gameObject.rigidbody.useGravity = false;
		rigidbody.angularVelocity = new Vector3(0f,0f,0f);
		rigidbody.velocity = new Vector3(0f,0f,0f);
		rigidbody.velocity = transform.forward * speed;	
		trailrot = transform.rotation;
		trailrot.y += 180.0f;
		score = true;
		mesh.enabled = true;	
		Globals.typhoonCNT ++;
	}
	
	void OnDespawned(){
		health = 5;
		gameObject.rigidbody.useGravity = false;
		
				
		rigidbody.angularVelocity = new Vector3(0f,0f,0f);
		rigidbody.velocity = new Vector3(0f,0f,0f);		
		// Unparent the pooled explosion and smoke trail so they aren't carried along when this
		// object is reused.
		if (bangs){ 
			bangs.transform.parent = null;	
		}
		if (engSmoke){
			engSmoke.transform.parent = null;
		}
		
		transform.localScale = new Vector3(0.25f,0.25f,0.25f);	
		
		caps.enabled = true;
		box.enabled = true;
	}
}
