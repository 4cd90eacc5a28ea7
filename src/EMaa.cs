/*
 * Homing projectile from the "FireShots" pool. When spawned it plays its sound, attaches a pooled
 * trail, schedules its own despawn after 6 seconds and locks onto the nearest object tagged
 * "Friendly", or tagged "Player" if no "Friendly" objects exist. Each physics step it turns toward
 * that locked target and keeps its speed along its new facing. Touching a "Player" or "TyphoonB"
 * object spawns the impact effect and returns the projectile to the pool.
 */
using UnityEngine;
using System.Collections;

public class EMaa : MonoBehaviour {
	public float speed;
	public ParticleSystem boltpop;
	private Vector3 popPos;
	private Vector3 pos;
	private GameObject[] target;
	private Quaternion faceRotation;
	public float turnspeed;
	public ParticleSystem trail;
	private ParticleSystem Mtrail;
	public AudioSource whoosh;
	private bool playwhoosh;
	private int i;
	private int noTargets;
	private float targetDiff;
	private float distance;
	private Transform Aimtarget;

	void Start () {
		rigidbody.velocity = transform.forward*speed;
		if(target == null)
			target = GameObject.FindGameObjectsWithTag("Friendly");
		if(target == null)
			target = GameObject.FindGameObjectsWithTag("Player");
		if(target == null){
			PathologicalGames.PoolManager.Pools["FireShots"].Despawn(transform);
		}
		playwhoosh = true;
	}
	void FixedUpdate(){
		// RotateTowards caps the turn at turnspeed degrees per physics step, so a low value gives
		// a wide arc. The velocity is then re-aimed along the new forward, which keeps the speed
		// constant.
		faceRotation = Quaternion.LookRotation(Aimtarget.transform.position - transform.position);
		rigidbody.MoveRotation(
			Quaternion.RotateTowards(transform.rotation, faceRotation, turnspeed)
		);
		rigidbody.velocity = transform.forward*speed;
	}
    void OnTriggerEnter(Collider other){
		popPos = this.gameObject.transform.position;
		if(other.tag == "Player" || other.tag == "TyphoonB"){
			PathologicalGames.PoolManager.Pools["FireShots"].Spawn(boltpop, popPos, transform.rotation);
			PathologicalGames.PoolManager.Pools["FireShots"].Despawn (transform);
		}
		if (other.tag == "ground")
			return;
		if (other.tag == "NoHit" || other.tag == "EnemyAircraft")
			return;
     }
    void OnSpawned(){
		whoosh.Play();
		Mtrail = PathologicalGames.PoolManager.Pools["FireShots"].Spawn(trail, transform.position, transform.rotation);
		Mtrail.transform.parent = transform;
       	rigidbody.velocity = transform.forward*speed;
		PathologicalGames.PoolManager.Pools["FireShots"].Despawn(transform, 6f);
		distance = Mathf.Infinity;
		target = GameObject.FindGameObjectsWithTag("Friendly");
		if(target != null && target.Length == 0) target = GameObject.FindGameObjectsWithTag("Player");
		// Picks the nearest target by squared distance, which avoids a square root. With targets
		// at squared distances 100 then 25, distance starts at infinity, takes 100, then 25, so
		// the second target becomes Aimtarget.
		if (target != null && target.Length > 0) {
			noTargets = target.Length;
            for (i = 0; i < noTargets; i++) {
                targetDiff = (target[i].transform.position - transform.position).sqrMagnitude;
                if (targetDiff < distance) {
                    distance = targetDiff;
                    Aimtarget = target[i].transform;
                }
            }
        }
		playwhoosh = true;
	}
	void OnDespawned(){
		rigidbody.rotation = Quaternion.Euler(0f,0,0f);
		rigidbody.velocity = new Vector3(0,0, 0f);
		Mtrail.Stop();
		Mtrail.transform.parent = null;
	}
}
