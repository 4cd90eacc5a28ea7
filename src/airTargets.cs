using UnityEngine;

public class airTargets : MonoBehaviour {
	private Vector3 pos;
	private Vector3 hold;
	public GameObject gamob;
	private Transform pTrans;
	
	// Update is called once per frame
	void LateUpdate () {
		// Hidden once the shared lock flag clears.
		if (!(Globals.guidedmissileenable)){
			gamob.SetActive(false);	
		}
		
		// The grandparent must carry airTargetScript, or this lookup fails every frame.
		airTargetScript airTargeter = transform.parent.parent.GetComponent<airTargetScript>();
		pTrans = airTargeter.transform;
		hold = pTrans.eulerAngles;
		// The extra 50 degrees about x tilts the marker.
		transform.rotation = Quaternion.Euler(hold) * Quaternion.Euler(50,0,0);
		pos = airTargeter.targetpos;
		hold.x = pos.x;
		hold.y = pos.y;
		hold.z = pos.z;
		transform.position = new Vector3(hold.x,hold.y,hold.z);
		
	}
}
