using UnityEngine;

public class airTargets : MonoBehaviour {
	public GameObject gamob;
	
	// Update is called once per frame
	void LateUpdate () {
		// Hidden once the shared lock flag clears.
		if (!(Globals.guidedmissileenable)){
			gamob.SetActive(false);	
		}
		
		// The grandparent must carry airTargetScript, or this lookup fails every frame.
		airTargetScript airTargeter = transform.parent.parent.GetComponent<airTargetScript>();
		// The extra 50 degrees about x tilts the marker.
		transform.rotation = Quaternion.Euler(airTargeter.transform.eulerAngles) * Quaternion.Euler(50,0,0);
		transform.position = airTargeter.targetpos;
		
	}
}
