using UnityEngine;

public class airTargetsP : MonoBehaviour {
	private Vector3 pos;
	private Vector3 hold;
	public GameObject gamob;
	private Transform pTrans;
	
	// Update is called once per frame
	void Update () {
		// Hidden once the shared lock flag clears.
		if (!(Globals.guidedmissileenable)){
			gamob.SetActive(false);	
		}
		
		// The grandparent must carry airTargetScriptParent, or this lookup fails every frame.
		airTargetScriptParent airTargeter = transform.parent.parent.GetComponent<airTargetScriptParent>();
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
