using UnityEngine;
using System.Collections;
using PathologicalGames;

public class Waterbomb : MonoBehaviour {

	
	// Use this for initialization
	void Start () {
				
		StartCoroutine(go() );
		rigidbody.velocity = transform.up*155;
					
	}
		
	void OnSpawned(){
		
		rigidbody.velocity = transform.up*155;
		collider.enabled = true;
		StartCoroutine(go() );
	
	}
	
	void OnDespawned(){
		
		transform.parent = null;
		
	}
	
		
	IEnumerator go(){
		// The collider stays on for only 0.2 seconds after Start or a spawn, so hits register only
		// near the launch point.
		yield return new WaitForSeconds(0.2f);
		collider.enabled = false;
	}
		
}
