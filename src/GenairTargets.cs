/*
 * Hides its object once the missile lock window closes, and keeps itself at the grandparent
 * target's marker point, tilted 50 degrees.
 */
using UnityEngine;

public class GenairTargets : MonoBehaviour
{
	public	GameObject gamob;

	
	void LateUpdate () 
	{
		if(Globals.guidedmissileenable==false)
		{
		gamob.SetActive(false);
		}
		// Requires GenairTargetScriptParent on the grandparent transform.
		GenairTargetScriptParent script = transform.parent.parent.GetComponent<GenairTargetScriptParent>();
			
	
		transform.rotation = Quaternion.Euler(script.transform.eulerAngles) * Quaternion.Euler(50, 0, 0);
			
		transform.position = script.targetpos;
		
	}

}
