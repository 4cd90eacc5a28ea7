/*
 * Aims at target every physics step and fires at most one shot per second. Aiming uses arctangents
 * of the position differences, converted to degrees with 57.3.
 */
using UnityEngine;
using PathologicalGames;

public class GtATargetcopy : MonoBehaviour
{
	

    public Transform target;
    private int targetMask;
    
    private Vector3	shotdir;
    public  Transform Ground;
    public	GameObject	shot;
    private float nextFire;
	private float fireRate;

	void Start ()
    {
    	fireRate=1;
    	nextFire=0;
    }
 	void FixedUpdate ()
    {
		
    		
			// Pitch in degrees. For example, dy=10 and dz=-10 gives atan(-1), which is -45
			// degrees.
			shotdir.x=Mathf.Atan((target.position.y-transform.position.y)/(target.position.z-transform.position.z))*57.3f;
			// Atan returns values between -90 and 90 degrees, so yaw stays between 90 and 270.
			// With dx=0, yaw is 180, which faces -z.
			shotdir.y=(Mathf.Atan((target.position.x-transform.position.x)/(target.position.z-transform.position.z))*57.3f)+180;
			shotdir.z=Mathf.Atan((target.position.x-transform.position.x)/(target.position.z-transform.position.z))*57.3f;
                        
			transform.rotation = Quaternion.Euler(shotdir.x,shotdir.y,0);

				// nextFire starts at 0, so the first shot comes on the first step; after that,
				// fireRate keeps shots 1 s apart.
				if (Time.time > nextFire)
                {
                        
                        	PoolManager.Pools["FireShots"].Spawn(shot,transform.position, transform.rotation);
                    	nextFire = Time.time + fireRate;
                }
			
    } // end of fixed update
    
    void OnSpawned()
    {
    }
	void OnDespawned()
    {	
    }
    
}
