/*
 * Tracks an escort's health from trigger hits. When health runs out, it shuts down the engines,
 * plays the wrecked-engine effect and the death animation, spawns two explosions, raises a level
 * flag and stops the child turret from firing.
 */
using UnityEngine;

public class EscortEngs : MonoBehaviour {
	public ParticleSystem engL;
	public ParticleSystem engR;
	public ParticleSystem bustEng;

	public int health;
	private bool score;

	private ParticleSystem kabboooom;

	private airTargetScript firing;
	public ParticleSystem kaboom;

	public Animator bigTalienanim;
	public ParticleSystem bigsplash;
	// Use this for initialization
	void Start () {
		health = 50;
		score = true;
		firing = gameObject.GetComponentInChildren<airTargetScript>();
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnTriggerEnter(Collider other){
		if (other.tag == "weaponfire") {
			health = health - 1;
		}
		// A "pop" tag leaves here, before both the heavy-damage check and the death check below.
		if (other.tag == "pop") 
			return;
		if (other.tag == "Player" || other.tag == "Amraam" || other.tag == "Friendly") {
			health = health -10;
		}
		if (health <= 0) {
			engL.Stop();
			engR.Stop();
			bustEng.Play();
			bigTalienanim.SetBool("escortDead", true);
			// Setting health far above zero keeps later hits from rerunning this block. The score
			// flag makes sure the kill is counted once per life.
			health = 100000;
			if(score){
				Globals.Aprobe++;
				score = false;
			}
			PathologicalGames.PoolManager.Pools["FireShots"].Spawn(kaboom, transform.position, transform.rotation);
			PathologicalGames.PoolManager.Pools["FireShots"].Spawn(kaboom, engL.transform.position, transform.rotation);
		 	Globals.EndofLevelGuardianTwo = true;
			firing.fire = false;
			firing.redlock.SetActive(false);
		}
	}
	/// <summary>
	/// Resets the animator flag, health, score and engines so a reused escort starts alive.
	/// </summary>
	void OnDespawned(){
		bigTalienanim.SetBool("escortDead", false);
		health = 50;
		score = true;
		engL.Play();
		engR.Play();
	}
}
