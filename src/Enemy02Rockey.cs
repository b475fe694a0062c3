/*
 * A spinning enemy projectile: one of two Init overloads sets its velocity, it turns at a steady
 * rate, and any trigger contact damages a Player or Ally, plays a sound when on screen and
 * deactivates it.
 */
using UnityEngine;

public class Enemy02Rockey : Bullet {
	public virtual void Init(){
		GetComponent<Rigidbody2D> ().velocity = Vector2.left*4;
	}
	public virtual void Init(Vector2 v){
		GetComponent<Rigidbody2D> ().velocity = v;
	}
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Adds 90 degrees a second about z, so a full turn takes 4 seconds at any frame rate.
		this.transform.eulerAngles += Vector3.forward * 90 * Time.deltaTime;
	}
	protected override void OnTriggerEnter2D (Collider2D coll){
		if(coll.tag == "Player"){
			coll.GetComponent<PlayerController>().GetDamage(damage);
		}else if(coll.tag == "Ally"){
			coll.GetComponent<CharacterData>().GetDamage(damage);
		}
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("explosion");
		}
		// Runs for every trigger contact, not only Player or Ally hits.
		Deactive();
	}
}
