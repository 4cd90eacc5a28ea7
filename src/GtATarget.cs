using UnityEngine;
using PathologicalGames;
using System.Collections;

/// <summary>
/// Ground turret. It fires at the player once a second and shows a bomb lock marker while guided
/// bombs are enabled.
/// </summary>
public class GtATarget : MonoBehaviour
{
	
	private GameObject 	target;
	private Vector3 	campos;
	private Vector3 	camdir;
	private GameObject  background;
    private int			targetMask;

    private bool 		fire;
    private	Vector3			shotdir;
    public	GameObject	shot;
    public	GameObject        redlock;
	public	GameObject        greenlock;
    private float		nextFire;
	private float		fireRate;
	private	Quaternion			faceRotation;
    public	float		turnspeed; 
	public 	ParticleSystem firepop;
	public	Vector3 targetpos;
	public 	GameObject Gbomb;
		
	private int i;
	private int window;
        

	void Start ()
    {
    	redlock.SetActive(false);
    	greenlock.SetActive(false);
    	
    	fireRate=1;
    	nextFire=0;
		target=GameObject.FindGameObjectWithTag("Player");
		background=GameObject.FindGameObjectWithTag("boundary");
		fire=true;
    }
    

 	/// <summary>
 	/// Touch is read here once per physics step, so several steps in one frame can see the same
 	/// touch.
 	/// </summary>
 	void FixedUpdate ()
    {
		
			if(target==null){fire=false;}

				campos 	= Camera.main.gameObject.transform.position; 
				camdir 	= new Vector3(transform.position.x-campos.x,transform.position.y-campos.y,transform.position.z-campos.z);

				Ray camray = new Ray(campos,camdir) ;
				targetpos = camray.GetPoint(40); 	
			
				if(Globals.guidedbombenable==true && fire==true)
				{
					// A new Delay starts on every step while enabled. The first one to finish
					// clears the flag 3 s after enabling, which closes the lock window for all
					// turrets. Each Delay keeps the window it started in, and one left from an
					// earlier window clears nothing.
					StartCoroutine(Delay(window));
			
					redlock.SetActive(true);
						if(Input.touchCount>0)
						{
							for(i=0;i<Input.touchCount;i++)
							{								
							Ray targetray 		=   Camera.main.ScreenPointToRay(Input.GetTouch(i).position) ;
					
							RaycastHit hit;
							    if(Physics.Raycast(targetray, out hit, 5000))
							     {
									if(hit.collider==redlock.collider)
									{
										redlock.SetActive(false);
										greenlock.SetActive(true);
										Globals.guidedbombenable=false;
										// The bomb drops 2 s after the tap.
										StartCoroutine(GBhit());
									}	
							     }
							
							}
						}
					}
					
			// fire is already false when the player is gone, so target is never null here.
			if(fire==true)
			{
				faceRotation = Quaternion.LookRotation(target.transform.position - transform.position);
                             
             // fireRate 1 allows at most one shot per second. A shot at 5.3 s blocks the next one
             // until after 6.3 s.
             if (Time.time > nextFire)
                {
                       	PoolManager.Pools["FireShots"].Spawn(shot,transform.position, faceRotation);
                    	nextFire = Time.time + fireRate;
                }
			}
			// The effect is stopped on every step while disabled, and played again on spawn and
			// despawn.
			if(fire==false){firepop.Stop();}
			// The red marker shows only while this turret's lock window is open.
			if(Globals.guidedbombenable==false){window++;}
			if(Globals.guidedbombenable==false || fire==false){redlock.SetActive(false);}
			
    } // end of fixed update
    
void OnTriggerStay(Collider other){
	if (other.tag=="PlayerBomb"){	//destroy all targets
		fire=false;
	}
}
	void OnSpawned()
    {	
		Globals.AATCNT++;
    	target=GameObject.FindGameObjectWithTag("Player");
		background=GameObject.FindGameObjectWithTag("boundary");
		// Parented to the "boundary" object so the turret moves with the background. That tag must
		// exist in the scene.
		transform.parent=background.transform;
		fire=true;
		firepop.Play();
    }
	void OnDespawned()
    {	
    	fire=true;
    	transform.parent=null;
    	firepop.Play();
    }
    
    
//  Guided bomb code
	IEnumerator GBhit()
   {  
//	delay for missile to approach
	
		yield return new WaitForSeconds (2);


	greenlock.SetActive(false);
	Transform PWbomb=PoolManager.Pools["FireShots"].Spawn(Gbomb,transform.position,Quaternion.Euler(-90,0,0));
	// AAT counts bomb strikes, and AATCNT counts turret spawns.
	Globals.AAT++;
	PWbomb.transform.parent=transform;
		
		// The bomb goes back to the pool 4 s after spawning.
		PoolManager.Pools["FireShots"].Despawn(PWbomb,4);
						
   }
    
    IEnumerator Delay(int started)
   {  
	yield return new WaitForSeconds (3);
	if(started==window){Globals.guidedbombenable=false;}
   }

}
