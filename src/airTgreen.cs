using UnityEngine;

public class airTgreen : MonoBehaviour {
	private Vector3 pos;
	private Vector3 hold;
	private Transform pTrans;
	
	// Update is called once per frame
	void LateUpdate () {
		
		// The grandparent must carry airTargetScript. This marker follows its camera-ray
		// point.
		airTargetScript airTargeter = transform.parent.parent.GetComponent<airTargetScript>();
		pTrans = airTargeter.transform;
		hold = pTrans.eulerAngles;
		// Tilted an extra 50 degrees about x.
		transform.rotation = Quaternion.Euler(hold) * Quaternion.Euler(50,0,0);
		pos = airTargeter.targetpos;
		hold.x = pos.x;
		hold.y = pos.y;
		hold.z = pos.z;
		transform.position = new Vector3(hold.x,hold.y,hold.z);
		
	}
}
