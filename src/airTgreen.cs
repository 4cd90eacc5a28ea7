using UnityEngine;

public class airTgreen : MonoBehaviour {
	
	// Update is called once per frame
	void LateUpdate () {
		
		// The grandparent must carry airTargetScript. This marker follows its camera-ray
		// point.
		airTargetScript airTargeter = transform.parent.parent.GetComponent<airTargetScript>();
		// Tilted an extra 50 degrees about x.
		transform.rotation = Quaternion.Euler(airTargeter.transform.eulerAngles) * Quaternion.Euler(50,0,0);
		transform.position = airTargeter.targetpos;
		
	}
}
