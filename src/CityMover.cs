/*
 * Scrolls a city tile along -z and moves it back to z 100 each time it reaches -50, so one tile
 * loops without end. Each wrap counts a pass, sets height and flattening from two global flags,
 * gives the tile a random heading and, within set pass ranges, mounts a launcher or cannon plus a
 * big gun from the BadGuys pool as children of the tile. Position is kept in pos and written back
 * every physics step, so changes made to the position from outside do not last.
 */
using UnityEngine;
using PathologicalGames;

public class CityMover : MonoBehaviour
{
		private Vector3 pos;
		private Vector3 scale;
		private int rand;
		public Transform gunspot1;
		public Transform gunspot2;
		public Transform gunspot3;
		public Transform gunspot4;
		public Transform enemyspawn1;
		/// <summary>
		/// Passes since the last reset; decides which turrets appear.
		/// </summary>
		private int cnt;
		private int nextship;
		private Transform gunspot;
		private Transform bigGunspot;



		// Use this for initialization
		void Start ()
		{

				pos = transform.position;
				scale = transform.localScale;
				cnt = 0;
				nextship = 5;


		}

		void OnLevelWasLoaded ()
		{
				pos = transform.position;
				scale = transform.localScale;
				cnt = 0;
				nextship = 5;


		}
	
		void FixedUpdate ()
		{
				// At 25 units per second one 150-unit pass from 100 to -50 takes 6 seconds.
				pos.z = Mathf.MoveTowards (pos.z, -50, 25 * Time.deltaTime);
				if (pos.z == -50) {
						cnt = cnt + 1;
						pos.z = 100;
						pos.y = 0;
						scale.y = .5f;
						// Until gameflag1 is set the tile stays sunken and flat and the count
						// restarts, so no turrets are mounted.
						if (Globals.gameflag1 == false) {
								pos.y = -10;
								scale.y = .1f;
								cnt = 0;
						}
						// Without the end-of-level flag the tile is also sunken, but the pass
						// count keeps growing.
						if (Globals.EndofLevelGuardian == false) {
								pos.y = -10;
								scale.y = .1f;
						}

						transform.localScale = scale;
						// This first draw picks which gunspots hold the small turret and the big
						// gun.
						rand = Random.Range (1, 4);
						if (rand == 1) {
								gunspot = gunspot2;
								bigGunspot = gunspot1;
						}
						if (rand == 2) {
								gunspot = gunspot3;
								bigGunspot = gunspot4;
						}
						if (rand == 3) {
								gunspot = gunspot4;
								bigGunspot = gunspot3;
						}
						if (rand == 4) {
								gunspot = gunspot1;
								bigGunspot = gunspot2;
						}
			
						// The second draw picks the heading separately from the gunspot choice.
						rand = Random.Range (1, 4);
			
			
						if (rand == 1) {
								transform.rotation = Quaternion.Euler (0, 0, 0);
								// Passes 2 to 19 get a launcher and a big gun; cnt 1, or 20 and
								// above, gets none.
								if (cnt < 20 && cnt > 1) {
					
					
										Transform gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", gunspot.position, gunspot.rotation);
										// Parented so the turret scrolls and turns with the tile.
										gun.parent = transform;
						
										// The big gun sits 3 units above its spot.
										gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", new Vector3 (bigGunspot.position.x, bigGunspot.position.y + 3, bigGunspot.position.z), bigGunspot.rotation);
										gun.parent = transform;
					
								}
						}
			
						if (rand == 2) {
								transform.rotation = Quaternion.Euler (0, 270, 0);
					
								if (cnt < 20 && cnt > 1) {
					
										Transform gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", new Vector3 (gunspot.position.x, gunspot.position.y + 3, gunspot.position.z), gunspot.rotation);
										gun.parent = transform;
						
										gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", new Vector3 (bigGunspot.position.x, bigGunspot.position.y + 3, bigGunspot.position.z), bigGunspot.rotation);
										gun.parent = transform;
					
								}
						}
			
						if (rand == 3) {
								transform.rotation = Quaternion.Euler (0, 180, 0);
								// The cannon variant only appears on passes 11 to 19.
								if (cnt > 10 && cnt < 20) {
					
					
										Transform gun = PoolManager.Pools ["BadGuys"].Spawn ("CanonLaser", new Vector3 (gunspot.position.x, gunspot.position.y + 3, gunspot.position.z), gunspot.rotation);
										gun.parent = transform;
										gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", new Vector3 (bigGunspot.position.x, bigGunspot.position.y + 3, bigGunspot.position.z), bigGunspot.rotation);
										gun.parent = transform;
								}
			
				
						}
			
						if (rand == 4) {
					
								transform.rotation = Quaternion.Euler (0, 270, 0);
					
					
								if (cnt < 20 && cnt > 1) {
					
										Transform gun = PoolManager.Pools ["BadGuys"].Spawn ("alienGLauncher", gunspot.position, gunspot.rotation);
										gun.parent = transform;
						
										gun = PoolManager.Pools ["BadGuys"].Spawn ("BigGun", new Vector3 (bigGunspot.position.x, bigGunspot.position.y + 3, bigGunspot.position.z), bigGunspot.rotation);
										gun.parent = transform;
								}
							
						}
				}
				transform.position = pos;
		}





}
