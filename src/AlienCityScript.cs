/*
 * Stops the animator on this object's grandparent once it scrolls below z 1050 and turns it back
 * on when the object returns to its pool.
 */
using UnityEngine;

public class AlienCityScript : MonoBehaviour
{

		private Animator anim;
		private GameObject backdrop;

		void OnDespawned ()
		{
				anim.enabled = true;
		}
	
		void Update ()
		{
				if (transform.position.z < 1050) {
						backdrop = transform.parent.parent.gameObject;
						anim = backdrop.GetComponent<Animator> ();
						anim.enabled = false;
				}
		}
}
