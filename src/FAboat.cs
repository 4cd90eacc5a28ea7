/*
 * Companion boat that slides in from z = -20 to a spot 30 units ahead of the player, then rides
 * there at y = -11.6, matching the player's x and tilting with the player's velocity. Every 0.2
 * seconds it calls the player's PlayerHealthScript with -2. The first time its health reaches zero
 * during an enabled period, it explodes and resets Globals.shipchoice to 0.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class FAboat : MonoBehaviour {
	public Transform player;
	public Rigidbody playerRB;
	private Vector3 position;

	float enbpos;
	private int difficulty;
	private int health;
	public ParticleSystem Ppop;
	public ParticleSystem kaboom;
	private PlayerController playerScript;
	private GameObject playerGO;
	float timeST;
	float nextHeal;
	bool GOver;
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
		playerGO = GameObject.FindGameObjectWithTag("Player");
		playerScript = player.GetComponent<PlayerController>();
		nextHeal = Time.timeSinceLevelLoad + 0.2f;
		// OnEnable runs before Start on the first activation, so difficulty is still 0 here and
		// Start sets health instead. Later re-enables use the stored difficulty, and values other
		// than 1 to 3 leave health unchanged.
		if(difficulty == 1)
			health = 20;
		if(difficulty == 2)
			health = 40;
		if(difficulty == 3)
			health = 100;
	} 
	void FixedUpdate () { 
		if(nextHeal <= Time.timeSinceLevelLoad){
			playerScript.PlayerHealthScript(-2);
			nextHeal = Time.timeSinceLevelLoad + 0.2f;
		}
		if(switchon){
			// MoveTowards returns the target exactly once it is within 0.6 of it, so the equality
			// check below can end the approach. Going from -20 to a target of 40 takes 100 steps.
			enbpos = Mathf.MoveTowards(enbpos, player.position.z+30,0.6f);
			position.z = enbpos;

			position.y = -11.6f;
			position.x = player.position.x;

			
			transform.position = position;
			if(enbpos == player.position.z+30){
				switchon = false;
			}
		}
		if(!switchon){
			position.y = -11.6f;
			position.x = player.position.x;
			position.z = player.position.z+30;
			transform.position = position;
			// Forward speed pitches the boat, so a z speed of 10 gives 2 degrees. Sideways speed
			// rolls it against the direction of travel, one degree per unit.
			rigidbody.rotation = Quaternion.Euler(-playerRB.velocity.z*-0.2f, 0f, playerRB.velocity.x*-1);
		}
		if(health <= 0 && GOver){
			GameOverCall();
			GOver = false;
		}
	}
	void OnTriggerEnter(Collider other){
		if(other.tag == "probe" || other.tag == "EnemyAircraft" || other.tag == "solid") {
			health = 0;
			PathologicalGames.PoolManager.Pools["FireShots"].Spawn(Ppop, transform.position, transform.rotation);
		}
		if (other.tag == "EnemyFire" || other.tag == "BCweap") {
			health = health - 10;
		}
		if (other.tag == "weaponfire") 
			return;
		
		
	}
	void OnCollisionEnter(Collision other){
		if (other.collider.tag == "solid") {
			health = 0;
		}
		if(other.collider.tag == "Player" || other.collider.tag == "Amraam" || other.collider.tag == "weaponfire") 
			return;
		
		
	}
	void GameOverCall(){
		PathologicalGames.PoolManager.Pools["FireShots"].Spawn(kaboom, transform.position, Quaternion.Euler(-90f,0f,0f));
		Globals.shipchoice = 0;
	}
}
