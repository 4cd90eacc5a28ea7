/*
 * Drives a pooled escort ship that spawns in one of two modes chosen by Globals.gameflag1. With
 * the flag false it plays the default approach, spawnWeaponsOne mounts a cannon and dish, and it
 * cannot die; despawnit then sets the flag, so the next spawn approaches from the rear with 200
 * health and can be shot down. Hits lower health in OnTriggerEnter and start a death sequence that
 * runs once. The remaining methods fire shots, spawn effects and switch sound and smoke.
 */
using UnityEngine;
using PathologicalGames;

public class AlienEscortScript : MonoBehaviour
{
		private Transform canonLaser;
		private Transform dishBase;
		public GameObject bombparent;
		public Animator thisUn;
		public Transform gunspawn;
		public Transform gunspawnTwo;
		public int health;
		public airTargetScriptParent firing;
		public ParticleSystem kaboom;
		public ParticleSystem smoke;
		/// <summary>
		/// While true, the death branch in OnTriggerEnter is skipped; it covers both the
		/// invulnerable mode and a death that has already run.
		/// </summary>
		private bool flag1;

		public AudioSource enginFX;

		void OnSpawned ()
		{

				enginFX.Play ();
				// Paired with flag1 true, so this mode never reaches the death branch despite the
				// hits it takes.
				health = 1000000;
				flag1 = true;

				if (Globals.gameflag1 == false) {
						thisUn.SetBool ("ApproachRear", false);
				}


				if (Globals.gameflag1 == true) {
						thisUn.SetBool ("ApproachRear", true);
						health = 200;
						flag1 = false;
				}
				transform.localScale = new Vector3 (.5f, .5f, .5f);
		}

		void fireOne ()
		{
				PoolManager.Pools ["FireShots"].Spawn ("EnemyBolt", gunspawn.position, transform.rotation);
				Transform flash = PoolManager.Pools ["FireShots"].Spawn ("EnemyMuzzleFlash1", gunspawn.position, transform.rotation);
				// Parenting the flash makes it follow the ship while it plays.
				flash.parent = transform;
		}

		void fireTwo ()
		{
				PoolManager.Pools ["FireShots"].Spawn ("EnemyBolt", gunspawnTwo.position, transform.rotation);
				Transform flash = PoolManager.Pools ["FireShots"].Spawn ("EnemyMuzzleFlash1", gunspawnTwo.position, transform.rotation);
				flash.parent = transform;
		}

		void despawnit ()
		{
				PoolManager.Pools ["BadGuys"].Despawn (transform);
				// Switches the next spawn to the killable rear approach.
				Globals.gameflag1 = true;
		}

		void spawnWeaponsOne ()
		{
				// Cached for bigPop, which parents its effect to this object.
				bombparent = GameObject.FindGameObjectWithTag ("boundary");

				// Weapons are mounted only in the invulnerable mode.
				if (Globals.gameflag1 == false) {
						canonLaser = PoolManager.Pools ["BadGuys"].Spawn ("CanonLaser", transform.position, transform.rotation);
						canonLaser.transform.parent = transform;
						canonLaser.transform.localPosition = new Vector3 (0f, 10f, -7f);
						dishBase = PoolManager.Pools ["BadGuys"].Spawn ("dishBase", transform.position, transform.rotation);
						dishBase.transform.parent = transform;
						dishBase.transform.localPosition = new Vector3 (3f, 5f, -20f);
			
				}
		}

		void spawnWeaponsTwo ()
		{
				canonLaser = PoolManager.Pools ["BadGuys"].Spawn ("CanonLaser", transform.position, transform.rotation);
				canonLaser.transform.parent = transform;
				canonLaser.transform.localPosition = new Vector3 (0f, 10f, -7f);
				canonLaser.transform.localScale = new Vector3 (1f, 1f, 1f);
		}

		void OnDespawned ()
		{
				// Returns both child weapons to the pool and clears the two death bools so a
				// reused instance starts alive.
				PoolManager.Pools ["BadGuys"].Despawn (canonLaser);
				PoolManager.Pools ["BadGuys"].Despawn (dishBase);
				thisUn.SetBool ("escortDead", false);
				thisUn.SetBool ("EscortDead2", false);
				enginFX.Stop ();

		}

		void bigPop ()
		{
				Transform bp;
				bp = PoolManager.Pools ["FireShots"].Spawn ("PavewayPop", transform.position, Quaternion.Euler (-90, 0, 0));
				bp.transform.parent = bombparent.transform;
		}

		void OnTriggerEnter (Collider other)
		{
				if (other.tag == "weaponfire") {

						// weaponfire costs 1 and Amraam 10, so 200 health lasts 200 shots or 20
						// missiles.
						health = health - 1;
			
				}

				// pop-tagged triggers leave before the death check.
				if (other.tag == "pop") {
						return;
				}

				if (other.tag == "Amraam") {

						health = health - 10;
			
				}
		
				// Setting flag1 inside keeps later hits from repeating the explosion.
				if (health <= 0 && !flag1) {
						smoke.Play ();
						ParticleSystem pop = PoolManager.Pools ["FireShots"].Spawn (kaboom, other.transform.position, other.transform.rotation);
						pop.transform.parent = transform;
						thisUn.SetBool ("EscortDead2", true);
						// Stops the linked firing component and hides its lock marker.
						firing.fire = false;
						firing.redlock.SetActive (false);
						flag1 = true;
			
				}


		}

		void pop ()
		{
				PoolManager.Pools ["FireShots"].Spawn (kaboom, transform.position, transform.rotation);//ParticleSystem for kaboom
		}

		void stopsmoke ()
		{
				smoke.Stop ();
		}

		void enginesOFF ()
		{
				enginFX.Stop ();
		}

		void killit ()
		{
				Globals.bigCruiserdead = true;
		
		}
}
