/*
 * Keeps the green lock marker at the grandparent target's targetpos, turned like that target plus
 * a 50 degree tilt.
 */
using UnityEngine;

public class GenairTgreen : MonoBehaviour
{
	
	void LateUpdate () 
	{
		
		GenairTargetScriptParent script = transform.parent.parent.GetComponent<GenairTargetScriptParent>();
			
	
		transform.rotation = Quaternion.Euler(script.transform.eulerAngles) * Quaternion.Euler(50, 0, 0);
			
		transform.position = script.targetpos;
			
	}

}
