/*
 * Moves a spinning pooled projectile that climbs until it passes y = 0, then stops, turns on its
 * collider and shock effect, and homes on the player. A trigger hit from any tag other than the
 * three ignored ones despawns it, and the despawn handler scatters four fireballs.
 */
using UnityEngine;
using PathologicalGames;

public class alienGrenadeScript : MonoBehaviour {
    public ParticleSystem shocks;
    public SphereCollider coll;
    private Vector3 pos;
    private float speed;
    private bool strt;
    private bool move;
    private GameObject target;

    void OnSpawned() {
        // Spin of up to 3 radians per second on each axis and a launch along local up at 10; the
        // collider stays off during the climb.
        rigidbody.angularVelocity = new Vector3(Random.Range(-3.0f,3.0f), Random.Range(-3.0f,3.0f), Random.Range(-3.0f,3.0f));
        strt = true;
        speed=10.0f;
        shocks.Stop();
        coll.enabled=false;
        rigidbody.velocity = transform.up * speed;
        move = false;
        target = GameObject.FindGameObjectWithTag("Player");
    }
	// Use this for initialization
	void Start () {
        rigidbody.angularVelocity = new Vector3(Random.Range(-3.0f,3.0f), Random.Range(-3.0f,3.0f), Random.Range(-3.0f,3.0f));
       strt = true;
       speed=10.0f;
        shocks.Stop();
       coll.enabled=false;
        rigidbody.velocity = transform.up * speed;
        move = false;
        target = GameObject.FindGameObjectWithTag("Player");
       
	}
	
	void FixedUpdate () {
        // strt makes the switch to homing happen only on the first physics step above y = 0.
        if(transform.position.y>0.0f&&strt){
            shocks.Play();
           coll.enabled=true;
            strt=false;
            rigidbody.velocity = Vector3.zero;
            move = true;
        }
        if(move&&target){
            // Inside FixedUpdate, Time.deltaTime returns the fixed step, so homing runs at 10
            // units per second.
            float step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.transform.position, step);
        }
	}


    void OnTriggerEnter(Collider other){

          if(other.tag == "NoHit" || other.tag == "EnemyAircraft" || other.tag == "EnemyFire")
            return;

       PoolManager.Pools["FireShots"].Despawn(transform);
    }

    void OnDespawned(){

            // The integer Random.Range excludes its maximum, so each fireball gets a yaw in its
            // own quadrant: 5 to 84, 95 to 174, 185 to 264 and 275 to 354.
            PoolManager.Pools["FireShots"].Spawn("Fireball", transform.position,Quaternion.Euler(0f,Random.Range(5,85),0f));
            PoolManager.Pools["FireShots"].Spawn("Fireball", transform.position,Quaternion.Euler(0f,Random.Range(95,175),0f));
            PoolManager.Pools["FireShots"].Spawn("Fireball", transform.position,Quaternion.Euler(0f,Random.Range(185,265),0f));
            PoolManager.Pools["FireShots"].Spawn("Fireball", transform.position,Quaternion.Euler(0f,Random.Range(275,355),0f));

    }
}
