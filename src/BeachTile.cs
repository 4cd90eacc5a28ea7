/*
 * Deactivates its object when endit runs, but only once its Animator's End bool is set.
 */
using UnityEngine;

public class BeachTile : MonoBehaviour
{
		public Animator thisUn;

		void endit ()
		{
				if (thisUn.GetBool ("End")) {
						gameObject.SetActive (false);

				}
		}


}
