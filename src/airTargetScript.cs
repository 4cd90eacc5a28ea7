/*
 * Places a lock-on point 40 units along the ray from the main camera through this object. While
 * Globals.guidedmissileenable and fire both hold, it shows a red lock marker that the player can
 * touch. A touch whose ray hits the red marker's collider turns it green, clears the global flag
 * and runs GBhit. GBhit spawns a guided missile at the player and hides the green marker after
 * half a second.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using PathologicalGames;

public class airTargetScript : MonoBehaviour {
	
	private GameObject target;	
	
	private Vector3 campos;
	private Vector3 camdir;
	public bool fire;
	public GameObject redlock;
	public GameObject greenlock;
	private Quaternion faceRotation;
	public float turnspeed;
	public Vector3 targetpos;
	public GameObject Gmissile;
	private int i;
		
	// Use this for initialization
	void Start () {
		
		redlock.SetActive(false);	
		greenlock.SetActive(false);
		target = GameObject.FindGameObjectWithTag("Player");	
		
		fire = true;

	}
	
	// Update is called once per frame
	void Update () {
			
		if (target == null){
			fire= false;
		}
			
		campos = Camera.main.gameObject.transform.position; 
		camdir = new Vector3(transform.position.x - campos.x, transform.position.y - campos.y, transform.position.z - campos.z);
    	Ray ray = new Ray(campos, camdir);
    	
		// The Ray constructor normalizes camdir, so this point is 40 world units from the camera
		// whatever the object's distance.
		targetpos = ray.GetPoint(40);
			
		if(Globals.guidedmissileenable && fire){	
			redlock.SetActive(true);
		
		if (Input.touchCount > 0){
			for(i = 0; i < Input.touchCount; i++) {
				Ray raycast = Camera.main.ScreenPointToRay(Input.GetTouch(i).position);			
				RaycastHit raycastHit;
				if(Physics.Raycast(raycast, out raycastHit, 5000) && raycastHit.collider == redlock.collider) {	
					redlock.SetActive(false);
					greenlock.SetActive(true);
					Globals.guidedmissileenable = false;
					StartCoroutine(GBhit());
				}			
			}	
		}		
		}
		if (!fire){
			redlock.SetActive(false);
		}
	}
	
	/// <summary>
	/// Any player bomb inside the trigger disables locking until OnSpawned or OnDespawned sets fire
	/// again.
	/// </summary>
	void OnTriggerStay (Collider other){	
		if(other.tag == "PlayerBomb"){
			fire = false;
		}
    }
	
	void OnSpawned(){	
		target = GameObject.FindGameObjectWithTag("Player");
		fire= true;
    }
	
	void OnDespawned(){
		fire= true;
		
	}
	
	IEnumerator GBhit(){
		Transform gMiss = PoolManager.Pools["FireShots"].Spawn(Gmissile, target.transform.position, Quaternion.Euler (0, 0, 0));			
		PoolManager.Pools["FireShots"].Despawn(gMiss, 2.0f);
		gMiss.transform.parent = transform;
		yield return new WaitForSeconds(0.5F);
		greenlock.SetActive(false);							
	}
}
