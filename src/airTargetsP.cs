/*
 * Each frame hides gamob once guided missiles are disabled. It then moves this marker to the
 * grandparent targeting script's lock point, tilted 50 degrees about x.
 */
using UnityEngine;

public class airTargetsP : MonoBehaviour {
	public GameObject gamob;
	
	// Update is called once per frame
	void Update () {
		if (!(Globals.guidedmissileenable)){
			gamob.SetActive(false);	
		}
		
		airTargetScriptParent airTargeter = transform.parent.parent.GetComponent<airTargetScriptParent>();
		transform.rotation = Quaternion.Euler(airTargeter.transform.eulerAngles) * Quaternion.Euler(50,0,0);
		transform.position = airTargeter.targetpos;
		
	}
}
