/*
 * Scrolls a pooled wreck along -z at scrollSpeed at a fixed height of -12 and returns it to the
 * BadGuys pool once it passes z -190.
 */
using UnityEngine;
using PathologicalGames;

public class CrashedJet : MonoBehaviour
{

		public float scrollSpeed;
		private float newPosition;
		public Vector3 pos;
		private int cnt;


		void Update ()
		{

				// The check runs before the move, so the despawn happens on the frame after the
				// wreck crosses -190.
				if (pos.z < -190) {
						PoolManager.Pools ["BadGuys"].Despawn (transform);
				}
				pos.y = -12;
				pos.z = Mathf.MoveTowards (pos.z, -200, Time.deltaTime * scrollSpeed);
				transform.position = pos;



		}


}
