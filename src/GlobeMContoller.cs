/*
 * Drives a target that flies straight and can be shot down. OnSpawned resets health, clears
 * gravity and spin and sets the velocity each time the pool reuses it. OnTriggerEnter lowers
 * health on weapon hits, or drops it straight to zero on collisions and Amraam hits. At zero it
 * scores once, starts falling and spinning, and smokes. OnDespawned unparents the effects so they
 * stop following it.
 */
using UnityEngine;
using PathologicalGames;


public class GlobeMContoller : MonoBehaviour
{
    //Private Variables

    private     PlayerController player;
	public		ParticleSystem kaboom;
	private		ParticleSystem	bangs;
    public      ParticleSystem contrail;
	public		ParticleSystem bigsmoke;
	private ParticleSystem smokey;
	
    public      bool    useGravity;
    public      int     health;
    public      float   speed;
    private     Quaternion   startRotation;
    private     Vector3      popP;
	private     Vector3    engSmokePos;
	public 		ParticleSystem globeMbigpop;
	private Vector3      shotspeed;
	private Vector3      shotrotate;
	
    private ParticleSystem engSmoke;
    private bool score; // ensure score counted once

    void Start()
    {
		score=true;
		// With speed -30, the object moves backward along its forward axis. A forward of (0,0,1)
		// gives a velocity of (0,0,-30).
		speed=-30;
	   
		// Captured once in Start, not on each spawn, and later used as the rotation for the
		// destruction effect.
		startRotation = rigidbody.transform.rotation;
		rigidbody.velocity = transform.forward * speed; 
    }

    void OnTriggerEnter(Collider other)
    {

        popP = other.transform.position;
        // An explosion is spawned at the other collider's position for every contact, even one
        // tagged pop, which then returns early.
        PoolManager.Pools["FireShots"].Spawn("explosion_enemy", popP, other.transform.rotation);
        if (other.tag == "weaponfire" || other.tag == "EnemyFire")
        {
            health = health - 1;
        }
	if(other.tag == "pop")
		{return;
		}
        if (other.tag == "Player" || other.tag=="EnemyAircraft" || other.tag=="probe")
        {
            // A collision sets health straight to zero, so it downs the object whatever health it
            // had left.
            health = 0;// let 'em hit you for max points as long as only 1 hit.
			bangs =PoolManager.Pools["FireShots"].Spawn(kaboom, new Vector3(transform.position.x, transform.position.y, transform.position.z-4), Quaternion.Euler(0,0,0));
			bangs.transform.parent = transform ;
        }
	if(other.tag=="Amraam")
		{
		health = 0;
		bangs=PoolManager.Pools["FireShots"].Spawn(kaboom,other.transform.position,Quaternion.Euler(0,0,0));
		bangs.transform.parent=transform;
		}
        if (health <= 0) //Globe is down for count, go ahead and score.
        {
			// Counts the kill only once per spawn, even if a later collision or Amraam sets health
			// to zero again.
			if(score==true){
			Globals.c17++;
			score=false;
			}
            // After it is downed, ordinary hits only lower this large value and cannot reach zero
            // again. A collision or Amraam still sets it to zero.
            health = 100000;    //make sure health is depletable		
            PoolManager.Pools["GoodGuys"].Spawn(globeMbigpop,popP,startRotation);
            gameObject.rigidbody.useGravity = true;
            // Adds a random spin about the z axis, between -1 and 1 radians per second.
            rigidbody.angularVelocity = new Vector3(0, 0, Random.Range(-1.0f,1.0f));
			smokey =PoolManager.Pools["FireShots"].Spawn(bigsmoke, new Vector3(transform.position.x, transform.position.y, transform.position.z-4), transform.rotation);
			smokey.transform.parent = transform ;
        }
    }

	void OnSpawned()
    {	
		score=true;
		speed=-30;
		// Ten ordinary weaponfire or EnemyFire hits bring it down.
		health=10;
        gameObject.rigidbody.useGravity = false;
        rigidbody.angularVelocity=new Vector3(0, 0, 0);
        rigidbody.velocity = new Vector3(0, 0, 0);
		rigidbody.velocity = transform.forward * speed; 
		Globals.c17CNT++;
		
	Debug.Log(Globals.c17CNT);
    }

	void OnDespawned()
	{
			
		// Guards against effects that were never spawned during this use of the object.
		if(smokey){
		smokey.transform.parent=null;}
		if(bangs)
		{bangs.transform.parent=null;} 
	}
	
 }
