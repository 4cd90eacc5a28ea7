using UnityEngine;

public class GenairTgreen : MonoBehaviour
{
	private Vector3 pos;
	private Vector3 hold;
	private Transform pTrans;
	
	void LateUpdate () 
	{
		
		// This uses the same placement as the red marker. Showing and hiding it is left to the
		// parent script.
		GenairTargetScriptParent script = transform.parent.parent.GetComponent<GenairTargetScriptParent>();
		pTrans=script.transform;
			
		hold=pTrans.eulerAngles;	
	
	transform.rotation = Quaternion.Euler(hold) * Quaternion.Euler(50, 0, 0);
			
	pos=script.targetpos;
	hold.x=pos.x;
	hold.y=pos.y;
	hold.z=pos.z;
	transform.position = new Vector3(hold.x, hold.y, hold.z);
			
	}

}
