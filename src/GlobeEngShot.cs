/*
 * Adds effects to an engine when it is hit. On the first trigger contact after each spawn, it
 * spawns a pop effect plus smoke and fire that are parented to this object. The shot flag blocks
 * repeat hits until OnSpawned clears it. Each spawn also attaches a new contrail.
 */
using UnityEngine;
using PathologicalGames;

public class GlobeEngShot : MonoBehaviour
{
	public ParticleSystem smoke;
	public ParticleSystem trail;
	public ParticleSystem pop;
	public ParticleSystem fire;
    private ParticleSystem	engSmoke;
    private ParticleSystem	contrail;
    private ParticleSystem	EngFire;	
    private Vector3         popP;
    private Vector3         contP;
	
    private bool shot;
	
	void Start ()
	{
		shot=false;
	}

	
	void OnTriggerEnter (Collider other)
	{
		popP = transform.position;
	// The flag lets only the first trigger contact after each spawn add the damage effects.
	if(shot==false)
		{
		PoolManager.Pools["FireShots"].Spawn(pop,popP,transform.rotation);
		// Spawned 0.5 units above the hit point and parented, so the smoke moves with this object.
		engSmoke =PoolManager.Pools["FireShots"].Spawn(smoke,new Vector3(popP.x,popP.y+0.5f,popP.z),transform.rotation);
		engSmoke.transform.parent = transform;
		EngFire=PoolManager.Pools["FireShots"].Spawn(fire, transform.position, transform.rotation);
		EngFire.transform.parent = transform;
		shot=true;
		}
	}

	void OnSpawned()
	{	
		shot=false;
		contP = transform.position;
		contrail =PoolManager.Pools["FireShots"].Spawn(trail,contP,transform.rotation);
		contrail.transform.parent = transform;
	}
	void OnDespawned()
	{}
}
