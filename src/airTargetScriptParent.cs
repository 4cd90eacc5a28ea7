/*
 * In LateUpdate, computes a lock-on point 40 units from the main camera along the ray through this
 * object. While Globals.guidedmissileenable and fire hold, it shows a touchable red lock marker.
 * Touching it swaps to the green marker, clears the global flag and starts GBhit. GBhit spawns a
 * missile at the player, parents it here, despawns it after two seconds and hides the green marker
 * after 0.2 seconds.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;
using PathologicalGames;

public class airTargetScriptParent : MonoBehaviour {
	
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
	void LateUpdate () {
			
		// Losing the player stops locking. It also keeps GBhit from reading a missing target,
		// since GBhit only starts while fire is true.
		if (target == null){
			fire= false;
		}
			
		campos = Camera.main.gameObject.transform.position; 
		camdir = new Vector3(transform.position.x - campos.x, transform.position.y - campos.y, transform.position.z - campos.z);
    	Ray ray = new Ray(campos, camdir);
    	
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
		yield return new WaitForSeconds(0.2F);
		greenlock.SetActive(false);							
	}
}
