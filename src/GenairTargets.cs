using UnityEngine;

public class GenairTargets : MonoBehaviour
{
	private Vector3 pos;
	private Vector3 hold;
	public	GameObject gamob;
	private Transform pTrans;

	
	void LateUpdate () 
	{
		// The red marker hides itself once the flag is cleared. Only the parent script turns it
		// back on.
		if(Globals.guidedmissileenable==false)
		{
		gamob.SetActive(false);
		}
		// The turret script must sit on the grandparent. It is looked up every frame.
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
