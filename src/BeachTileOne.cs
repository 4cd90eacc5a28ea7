/*
 * When the beach is turned off, enables the end animator, sets End on the third tile's animator
 * and deactivates this tile.
 */
using UnityEngine;

public class BeachTileOne : MonoBehaviour
{
		public Animator thisUn;
		public Animator beachThree;
		public Animator beachEnd;

		void endit ()
		{

				if (Globals.beachOn == false) {
						beachEnd.enabled = true;
						beachThree.SetBool ("End", true);
						gameObject.SetActive (false);
				}
		}
}
