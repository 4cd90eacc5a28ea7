/*
 * Wingman plane that slides in from z = -20 to a spot 3 units behind and 3.6 units to the right of
 * the player, then holds that offset while copying the player's height and rotation. Every 0.2
 * seconds it calls the player's PlayerHealthScript with -2. Enemy fire costs it 10 health, and
 * contact with probes, enemy aircraft, solid objects or boundaries zeroes it. On death it is
 * thrown forward with a random spin, and half a second later it explodes and resets
 * Globals.shipchoice to 0.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class FAplane : MonoBehaviour {
	public Transform player;
	public Rigidbody playerRB;
	private Vector3 position;

	float enbpos;
	private int difficulty;
	private int health;
	public ParticleSystem Ppop;
	public ParticleSystem kaboom;
	Vector3 shotrotate;
	bool GOver;
	public GameObject energyBall;
	private PlayerController playerScript;
	private GameObject playerGO;
	float timeST;
	float nextHeal;
	bool switchon;
	// Use this for initialization
	void Start(){
		GOver = true;
		switchon = true;
		enbpos = -20;
		difficulty = Globals.difficulty;
		if(difficulty == 1)
		    health = 20;
		if(difficulty == 2)
		    health = 40;
		if(difficulty == 3)
			health = 100;
	}

	void OnEnable () { 
		GOver = true;
		switchon = true;
		enbpos = -20f;
		if(difficulty == 1)
		    health = 20;
		if(difficulty == 2)
		    health = 40;
		if(difficulty == 3)
			health = 100;
		playerGO = GameObject.FindGameObjectWithTag("Player");
		playerScript = player.GetComponent<PlayerController>();
		nextHeal = Time.timeSinceLevelLoad + 0.2f;
	} 
	void FixedUpdate () { 
		if(nextHeal <= Time.timeSinceLevelLoad){
			playerScript.PlayerHealthScript(-2);
			nextHeal = Time.timeSinceLevelLoad + 0.2f;
		}
		if(switchon){
			enbpos = Mathf.MoveTowards(enbpos, player.position.z-3,0.6f);
			position.z = enbpos;

			position.y = player.position.y;
			position.x = player.position.x + 3.6f;
			transform.position = position;
			if(enbpos == player.position.z-3){
				switchon = false;
			}
		}
		// Following stops once health is gone, so the physics launch below can carry the plane
		// away instead of being overwritten each step.
		if(!switchon && health > 0){
			position.y = player.position.y;
			position.x = player.position.x +3.6f;
			position.z = player.position.z - 3;
			transform.position = position;
			transform.rotation = player.transform.rotation;
		}
		
		if(health <= 0 && GOver){
			rigidbody.velocity = transform.forward*15;
			shotrotate = rigidbody.angularVelocity;
			shotrotate.z = shotrotate.z + Random.Range(-30f,30f);
			rigidbody.angularVelocity = shotrotate;

			// Invoke finds the method by its name string, so renaming GameOverCall breaks the
			// delayed explosion. GOver limits it to one call per enable.
			Invoke("GameOverCall", 0.5f);
			GOver = false;
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "probe" || other.tag == "EnemyAircraft" || other.tag == "solid") {
			health = 0;
			PathologicalGames.PoolManager.Pools["FireShots"].Spawn(Ppop, transform.position, transform.rotation);
		}
		
		if (other.tag == "EnemyFire" || other.tag == "BCweap") {
			// At difficulty 2, health starts at 40, so four of these hits bring it to zero.
			health = health - 10;
			PathologicalGames.PoolManager.Pools["FireShots"].Spawn(Ppop, transform.position, transform.rotation);
		}
		if (other.tag == "solid") {
			health = 0;
		}
		if (other.tag == "weaponfire") 
			return;
	}
	void OnCollisionEnter(Collision other){
		if (other.collider.tag == "solid" || other.collider.tag == "boundary") {
			health = 0;
		}
		if(other.collider.tag == "Player" || other.collider.tag == "Amraam" || other.collider.tag == "weaponfire" || other.collider.tag == "Untagged") 
			return;
		
		
	}
	void GameOverCall(){
		PathologicalGames.PoolManager.Pools["FireShots"].Spawn(kaboom, transform.position, Quaternion.Euler(0f,0f,0f));
		Globals.shipchoice = 0;
	}
}
