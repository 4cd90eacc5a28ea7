/*
 * Drives a pooled enemy boat that plays one of two animations, fires alternately from two spawn
 * points, and dies from tagged trigger hits. FixedUpdate starts PredShoot1 each physics step, and
 * the nextFire time limits actual shots to one per fireRate seconds. On death it spawns a pop,
 * counts Globals.boat once per life and despawns itself to the BadGuys pool. It also disables the
 * child airTargetScript so its lock marker disappears.
 */
using UnityEngine;
using System.Collections;
using System;
using Holoville.HOTween;
using PathologicalGames;

public class alienBoatScript : MonoBehaviour {
		
	public int health;
	public CapsuleCollider capsone;	
	public ParticleSystem splashes;
	public MeshRenderer mesh;	
	
	//Attack AI
	public GameObject BoltM;	
	public Transform shotspawn1;
	public Transform shotspawn2;
	public ParticleSystem shotpop1;
	public ParticleSystem shotpop2;
	private Vector3 popP;	
	public ParticleSystem globeMbigpop;
	private float nextFire;
	public float fireRate;
	private bool LRfire;	
	private airTargetScript firing;
	
	private bool score;
	private bool dead;
	
	public Animator anim;
	private int animselect;
	private int gunselect;
	
	// Use this for initialization
	void Start () {
		
		health = 10;  
		dead = false;
		score = true;
		firing = gameObject.GetComponentInChildren<airTargetScript>();	
		LRfire = true;
		splashes.Play();
		// Integer Random.Range excludes the maximum, so animselect is 1 or 2 and exactly one
		// animator bool is set.
		animselect = UnityEngine.Random.Range(1,3);
		fireRate = 0.5f;
		
		if (animselect == 1){
			anim.SetBool("anim1", true);
			anim.SetBool("anim2", false);
		}
		
		if (animselect == 2){
			anim.SetBool("anim2", true);
			anim.SetBool("anim1", false);
		}
	}
	// Update is called once per frame
	void FixedUpdate () {
		
		StartCoroutine(PredShoot1());
		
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

		// Death needs health exactly 0. That takes ten weaponfire hits from the spawned 10, or one
		// missile, bomb, solid or player contact.
		if(health == 0){
			dead = true;
			PoolManager.Pools["FireShots"].Spawn(globeMbigpop, popP, Quaternion.Euler(-90,0,0));
			splashes.Stop();
			if(score){Globals.boat++;score = false;}
			rigidbody.rotation = Quaternion.Euler (0, 0, 0);
			PoolManager.Pools["BadGuys"].Despawn(transform);
			mesh.enabled = false;
			capsone.enabled = false;
			firing.fire = false;
			firing.redlock.SetActive(false);
		}
	}
	
	/// <summary>
	/// Resets a reused pool instance. It also adds to Globals.boatCNT and rerolls the animation.
	/// </summary>
	void OnSpawned(){
		Globals.boatCNT ++;
		health = 10;  
		dead = false;
		score = true;
		firing = gameObject.GetComponentInChildren<airTargetScript>();	
		LRfire = true;
		mesh.enabled = true;
		capsone.enabled = true;
		splashes.Play();
		animselect = UnityEngine.Random.Range(1,3);
		
		if (animselect == 1){
			anim.SetBool("anim1", true);
			anim.SetBool("anim2", false);
		}
		
		if (animselect == 2){
			anim.SetBool("anim2", true);
			anim.SetBool("anim1", false);
		}
	}
	
	void OnDespawned(){
		
		mesh.enabled = true;
		capsone.enabled = true;
		
		rigidbody.angularVelocity = new Vector3(0f,0f,0f);		
		rigidbody.velocity = new Vector3(0f,0f,0f);		

	}
	
	
	
	public IEnumerator PredShoot1(){
				
		
		// Example: with fireRate 0.5, a shot at 3.0 s blocks further shots until after 3.5 s.
		// LRfire flips after each shot, so shotspawn1 and shotspawn2 alternate.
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
	
	void despawnit(){	
		PoolManager.Pools["BadGuys"].Despawn(transform);
	}
	
}
