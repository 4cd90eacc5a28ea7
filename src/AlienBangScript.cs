/*
 * Resets a pooled object's rotation and sets its speed along -z each time it is spawned, based on
 * the current level.
 */
using UnityEngine;

public class AlienBangScript : MonoBehaviour
{


		private int levels;

		void OnSpawned ()
		{
				transform.rotation = Quaternion.identity;
				levels = Globals.level;
				// Level 4 moves four times faster than levels below 4 and level 7; levels 5 and 6
				// leave the rigidbody's velocity as it was.
				if (levels < 4) {
						rigidbody.velocity = new Vector3 (0, 0, -20);
				}
				if (levels == 4) {
						rigidbody.velocity = new Vector3 (0, 0, -80);
				}
				if (levels == 7) {
						rigidbody.velocity = new Vector3 (0, 0, -20);
				}
		}

		void Start ()
		{
		}
	
		// Update is called once per frame
		void Update ()
		{

		}
}
