/*
 * Pooled rocket that spins while its Rigidbody2D velocity carries it. On any trigger contact it
 * damages a collider tagged "Enemy", despawns itself, and plays an explosion sound if it is on
 * screen.
 */
using UnityEngine;

public class Ally02Rocket : Bullet 
{
	public virtual void Init()
	{
		GetComponent<Rigidbody2D>().velocity = Vector2.left * 4f; 
	}

	public virtual void Init(Vector2 v)
	{
		GetComponent<Rigidbody2D>().velocity = v; 
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		transform.eulerAngles -= Vector3.forward * 90f * Time.deltaTime;
	}

	protected override void OnTriggerEnter2D (Collider2D coll)
	{
		base.OnTriggerEnter2D (coll);
		if(coll.tag == "Enemy")
		{
			coll.GetComponent<CharacterData>().GetDamage(damage);
		}
		// Runs on every trigger contact, not only on enemy hits.
		Deactive();
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("explosion");
	}
}
