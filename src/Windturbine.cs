/*
 * Spins about local Z at speed degrees per second.
 */
using UnityEngine;

public class Windturbine : MonoBehaviour {
	private float angle; 
	public float speed = 80;

	void Start(){ 
		angle = 0; 
	} 
	void Update() { 
    	// The % applies to this frame's step, so angle itself keeps growing.
    	angle += Time.deltaTime * speed % 360; 
    	transform.localEulerAngles = new Vector3(0,0, angle); 

	} 
} 
