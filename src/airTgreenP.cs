/*
 * Each frame moves this marker onto its grandparent targeting script's lock point, matching that
 * object's rotation tilted 50 degrees about x.
 */
using UnityEngine;

public class airTgreenP : MonoBehaviour {
	
	// Update is called once per frame
	void Update () {
		
		airTargetScriptParent airTargeter = transform.parent.parent.GetComponent<airTargetScriptParent>();
		transform.rotation = Quaternion.Euler(airTargeter.transform.eulerAngles) * Quaternion.Euler(50,0,0);
		transform.position = airTargeter.targetpos;
		
	}
}
