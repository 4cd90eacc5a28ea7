/*
 * Pooled fireball that flies forward and sinks toward y = 0 by 0.05 per physics step. After 2
 * seconds it burns out: its collider and particles shut off and it returns to the pool a second
 * later. A 5-second despawn is also set when it spawns.
 */
using UnityEngine;

public class Fireball : MonoBehaviour {
	public float speed;
	public ParticleSystem boltpop;
	private Vector3 popPos;
	private Vector3 pos;
	private Quaternion faceRotation;
	public ParticleSystem fireball;
	public ParticleSystem smoke;
	public SphereCollider coll;
	private float spawntime;

	void Start () {
		smoke.Play();
		fireball.Play();
		coll.enabled = true;
		rigidbody.velocity = transform.forward * speed;
		spawntime = Time.time;
	}
	void Update(){
		if((Time.time - spawntime) > 2){
			coll.enabled = false;
			fireball.Stop();
			smoke.Stop();
			PathologicalGames.PoolManager.Pools["FireShots"].Despawn(transform, 1f);
		}
	}
	void FixedUpdate(){
		pos = transform.position;
		pos.y = Mathf.MoveTowards(pos.y, 0f, 0.05f);
		transform.position = pos;
	}
    void OnTriggerEnter(Collider other){
		popPos = this.gameObject.transform.position;
		// Hitting the player shows the impact effect and disarms the fireball, but it stays in
		// flight until one of the timed despawns removes it.
		if(other.tag == "Player"){
			PathologicalGames.PoolManager.Pools["FireShots"].Spawn(boltpop, popPos, transform.rotation);
			coll.enabled = false;
			fireball.Stop();
			smoke.Stop();
		}
		if (other.tag == "ground")
			return;
		if (other.tag == "NoHit" || other.tag == "EnemyAircraft")
			return;
     }
    void OnSpawned(){
		PathologicalGames.PoolManager.Pools["FireShots"].Despawn(transform, 5f);
		fireball.Play();
		smoke.Play();
		coll.enabled = true;
		spawntime = Time.time;
	}
	void OnDespawned(){
	}
}
