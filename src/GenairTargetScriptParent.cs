/*
 * Places a lock-on marker between the camera and this object, and fires a timed missile sequence
 * when the player taps the marker. Each LateUpdate casts a ray from the main camera through this
 * object and stores the point 40 units along it in targetpos. The GenairTargets and GenairTgreen
 * children read targetpos to place themselves. While Globals.guidedmissileenable and fire are both
 * true, the red marker is shown. A touch that hits its collider swaps it for the green marker,
 * clears the shared flag and starts GBhit. PoolManager calls OnSpawned and OnDespawned when the
 * object is reused, and those handlers reset fire.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections;

public class GenairTargetScriptParent : MonoBehaviour
{
	// Private Variables
	private GameObject 	target;
	private Vector3 	campos;
	private Vector3 	camdir;

	public 	bool	fire;
	public	GameObject        redlock;
	public	GameObject        greenlock;
	
	private	Quaternion			faceRotation;

	public 	float 		turnspeed;
	
	
	public	Vector3 	targetpos;
	public 	GameObject  Gmissile;
	
	private int 		i;

	public Animator genAnim;
	

	void Start () 
	{		
//	Turn off the red and green lock and 
//	grab the player
		redlock.SetActive(false); 		greenlock.SetActive(false);
		// Found once here and again in OnSpawned; if no object is tagged Player, target stays null
		// and LateUpdate turns fire off.
		target=GameObject.FindGameObjectWithTag("Player");
		fire=true;
	}
	
	
//	Any code that moves the camera goes here
//	All object moves or updates to positions do to move are better placed in late 
//	Update than regular update which can cause jitter
	void LateUpdate () 
	{
		// Turns firing off if the player object is gone, so no lock marker is offered against a
		// missing target.
		if(target==null){fire=false;}

		campos 	= Camera.main.gameObject.transform.position; 
		camdir 	= new Vector3(transform.position.x-campos.x,transform.position.y-campos.y,transform.position.z-campos.z);

		Ray camray = new Ray(campos,camdir) ;
		// Ray normalizes its direction, so the point is always 40 units from the camera, however
		// far away this object is. For example, camera at (0,0,0) and object at (0,0,100) gives
		// (0,0,40).
		targetpos = camray.GetPoint(40); 	
	
		// Globals.guidedmissileenable is shared with the other lock-on scripts. Every target that
		// has fire set shows its red marker while the flag is set.
		if(Globals.guidedmissileenable==true && fire==true)
		{
			redlock.SetActive(true);
			if(Input.touchCount>0)
			{
				for(i=0;i<Input.touchCount;i++)
				{								
					Ray targetray 		=   Camera.main.ScreenPointToRay(Input.GetTouch(i).position) ;
					
					RaycastHit hit;
				    // Touches are checked against physics colliders up to 5000 units away. Only a
				    // hit on this object's own red marker collider counts as a lock.
				    if(Physics.Raycast(targetray, out hit, 5000))
				     {
				     	if(hit.collider==redlock.collider)
				     	{
				        redlock.SetActive(false);
						greenlock.SetActive(true);
						// Clearing the shared flag ends the lock window for every target, and
						// GenairTargets children hide their object on the next LateUpdate.
						Globals.guidedmissileenable=false;
						StartCoroutine(GBhit());
						}	
				     }
				
				}
			}
		}
		// Runs after the touch check, so a target that lost its player or was bombed hides its red
		// marker in the same frame.
		if(fire==false){redlock.SetActive(false);}
	}

	void OnTriggerStay(Collider other){
			// A PlayerBomb staying inside this trigger stops this target from offering a lock
			// until OnSpawned or OnDespawned sets fire again.
			if (other.tag=="PlayerBomb"){	//destroy all targets
			fire=false;
	}
}
//call this when turret hidden again
void OnSpawned() {
	// Runs each time the pool hands this object out. It finds the player again, re-arms the lock
	// and clears the animator's dead flag that GBhit set.
	target=GameObject.FindGameObjectWithTag("Player");fire=true;genAnim.SetBool("dead",false);}
void OnDespawned() {fire=true;}
	
//  Guided missiles code
	IEnumerator GBhit() {  
// spawn the missiles and parent to this gameobject so the missiles will follow turret
	Transform Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(-4, 50, -50), Quaternion.Euler(0,0,0)) ;
		// Each missile is scheduled to return to the pool 2 s after it spawns. The spawn points
		// are world coordinates, and the new parent keeps that world position, so the missile then
		// moves with this object.
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform ;
		
	yield return new WaitForSeconds (0.2f);	
	Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(-10, 20, -30), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform ;	
//explosion delay time
	yield return new WaitForSeconds (0.2f);	
	Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(0, 10, -20), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform ;	
		
	yield return new WaitForSeconds (0.2f);	
	Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(4, 70, -50), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform ;
	
	yield return new WaitForSeconds (0.2f);	
	
	Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(0, 5, -10), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform ;
	
		yield return new WaitForSeconds (0.5f);	//half second wait before soldier appears
		// Spawned about 1.3 s after the lock: four 0.2 s waits, then 0.5 s. The dead animation
		// starts at the same moment.
		PoolManager.Pools["GoodGuys"].Spawn("Gen AttackTyphs1", new Vector3(0,0,0), Quaternion.Euler(0,0,0)) ;
		genAnim.enabled = true;
		genAnim.SetBool ("dead",true);
		
		Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(-4, 0, -10), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform;	
		
		yield return new WaitForSeconds (0.2f);	
		Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(5, 0, -10), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform;
		
		yield return new WaitForSeconds (0.2f);	
		Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(0, 10, -10), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform;	
		
		yield return new WaitForSeconds (0.2f);	
		Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(4, 10, -10), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform;	
		
		yield return new WaitForSeconds (0.2f);	
		Gmiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, new Vector3(0, 5, -10), Quaternion.Euler(0,0,0)) ;
		PoolManager.Pools["FireShots"].Despawn(Gmiss,2);	
		Gmiss.transform.parent = transform;	
		
		yield return new WaitForSeconds (0.2f);	
		// The green marker hides about 2.8 s after the lock: 1.3 s, then four more 0.2 s gaps,
		// then 0.2 s and 0.5 s.
		yield return new WaitForSeconds (0.5f);	
		greenlock.SetActive(false);
		
}
			
}
