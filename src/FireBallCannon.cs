/*
 * fire plays the assigned fireball particle system; nothing else runs.
 */
using UnityEngine;

public class FireBallCannon : MonoBehaviour {
	
	//control variables
	public ParticleSystem fireball;

	
	void Start () {
		
	}
	
	void Update () {}

	void fire() {
			fireball.Play();
	}
}
