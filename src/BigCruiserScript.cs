/*
 * Runs a large enemy cruiser whose weapons arrive in waves: each spawnWave method takes turrets
 * from the BadGuys pool and parents them at fixed local offsets, mostly as mirrored left and right
 * pairs. Start and OnSpawned cache the boundary object, which later holds the nuke and the alien
 * city, and the main camera, whose audio stops on death. Every trigger hit shows a short impact
 * effect, while a BCweap hit starts the death animation, particles and sound. Other methods spawn
 * a final escort once, let the general move, despawn the ship and stop its effects.
 */
using UnityEngine;
using PathologicalGames;

public class BigCruiserScript : MonoBehaviour
{
		public ParticleSystem thrust;
		public Animator anim;
		public GameObject bombparent;
		public GameObject camera;
		public ParticleSystem dying;
		private GameObject general;
		private alienGeneralScript genVals;
		/// <summary>
		/// Lets spawnLastShip spawn its escort only once per spawn; Start and OnSpawned set it back
		/// to true.
		/// </summary>
		private bool lastship;
		public AudioSource abndon;

		// Use this for initialization
		void Start ()
		{
				bombparent = GameObject.FindGameObjectWithTag ("boundary");
				lastship = true;
				
		}

		void OnSpawned ()
		{
				// Looked up again on each spawn because pooled instances are reused.
				bombparent = GameObject.FindGameObjectWithTag ("boundary");
				camera = GameObject.FindGameObjectWithTag ("MainCamera");
				lastship = true;
		}
	
		// Update is called once per frame
		void Update ()
		{
		
		}

		void spawnLastShip ()
		{
				// Later calls do nothing until the cruiser is spawned again.
				if (lastship) {
						PoolManager.Pools ["BadGuys"].Spawn ("SciFi_Ship_Escort-FBX", transform.position, Quaternion.identity);
						lastship = false;
				}
		}
	
		void spawnWaveOne ()
		{
				Transform gun;
		
				// Each turret is spawned at the cruiser's position and then parented, so the
				// localPosition below places it in the cruiser's own space and it moves with the
				// hull.
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				// x of 13 and -13 mirrors the pair across the hull; the later waves follow the
				// same scheme.
				gun.transform.localPosition = new Vector3 (13, 7f, -82f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-13, 7f, -82f);
		}

		void spawnWaveTwo ()
		{
				Transform gun;
		
				gun = PoolManager.Pools ["BadGuys"].Spawn ("CanonLaser", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (0, 13f, -75f);
		}

		void spawnWaveThree ()
		{
				Transform gun;
		
				gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (14, 10f, -55f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-14, 10f, -55f);

		}

		void spawnWaveFour ()
		{
				Transform gun;
		
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (8, 10f, -49f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-8, 10f, -49f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (0f, 22f, -46f);
		}

		void spawnWaveFive ()
		{
				Transform gun;

				// Difficulty 1 or lower adds nothing, 2 adds one rapid-fire tower at x -8, and 3
				// adds a second at x 8.
				if (Globals.difficulty > 1) {
						gun = PoolManager.Pools ["BadGuys"].Spawn ("Tower Rapid FIre", transform.position, Quaternion.identity);
						gun.transform.parent = transform;
						gun.transform.localPosition = new Vector3 (-8, 16f, -39f);
						if (Globals.difficulty == 3) {
								gun = PoolManager.Pools ["BadGuys"].Spawn ("Tower Rapid FIre", transform.position, Quaternion.identity);
								gun.transform.parent = transform;
								gun.transform.localPosition = new Vector3 (8, 16f, -39f);
						}
			
				}
		}

		void spawnWaveSix ()
		{
				Transform gun;
				gun = PoolManager.Pools ["BadGuys"].Spawn ("CanonLaser", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (0, 21.5f, -18f);
		}

		void enginesOff ()
		{
				// Besides stopping the thrust particles, this adds one more launcher pair near the
				// middle of the hull.
				thrust.Stop ();
				Transform gun;
		
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (9, 10f, -3.5f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-9, 10f, -3.5f);
		}

		void spawnWaveSeven ()
		{
				Transform gun;
		
				gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (12, 9.5f, 20f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-12, 9.5f, 20f);
		}
		
		void spawnWaveEight ()
		{
				Transform gun;
		
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (9.5f, 7f, 33f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-9.5f, 7f, 33f);
		}

		void spawnWaveNine ()
		{
				Transform gun;
		
				gun = PoolManager.Pools ["BadGuys"].Spawn ("CanonLaser", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (0, 9.5f, 64f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-8, 3.5f, 72f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (8, 3.5f, 72f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (6, 4f, 80f);
				gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", transform.position, Quaternion.identity);
				gun.transform.parent = transform;
				gun.transform.localPosition = new Vector3 (-6, 4f, 80f);
				// The general is placed at a fixed world position and left unparented, unlike the
				// turrets above.
				PoolManager.Pools ["BadGuys"].Spawn ("alienGen", new Vector3 (0, 0, 200), Quaternion.identity);



		}
		
		void despawnit ()
		{
				PoolManager.Pools ["BadGuys"].Despawn (transform);
		}

		void nukeIt ()
		{
				// Placed at a fixed world position and parented to the boundary object, so it
				// stays with that object rather than with the cruiser.
				Transform nuke = PoolManager.Pools ["FireShots"].Spawn ("NuclearBomb", new Vector3 (0, -996, 1100), Quaternion.identity);
				nuke.transform.parent = bombparent.transform;
		
		}

		void SpawnAlienCity ()
		{
				Transform ac = PoolManager.Pools ["BadGuys"].Spawn ("alienCity", new Vector3 (0, -998, 1600), Quaternion.identity);
				ac.transform.parent = bombparent.transform;
		
		}

		void OnTriggerEnter (Collider other)
		{
				// Runs for every trigger: the impact effect appears at the collider, follows the
				// hull and is returned to the pool after 2 seconds.
				Transform Pop = PoolManager.Pools ["FireShots"].Spawn ("BigShipHit", other.transform.position, transform.rotation);
				Pop.transform.parent = transform;
				PoolManager.Pools ["FireShots"].Despawn (Pop, 2f);
				// Only BCweap hits kill the cruiser; other hits only show the impact.
				if (other.tag == "BCweap") {
						anim.SetBool ("Dead", true);
						dying.Play ();
						// Starts thrust again after enginesOff stopped it; turnoffFX stops it
						// together with the dying particles.
						thrust.Play ();
			
						abndon.Play ();
						camera.audio.Stop ();

				}


		}

		void unparentGeneral ()
		{
				// The General-tagged object must exist and carry alienGeneralScript, whose moveit
				// flag is set here.
				general = GameObject.FindGameObjectWithTag ("General");
				genVals = general.GetComponent<alienGeneralScript> ();
				genVals.moveit = true;

		}

		void turnoffFX ()
		{
				dying.Stop ();
				thrust.Stop ();
		}
}
