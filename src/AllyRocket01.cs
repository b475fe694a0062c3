/*
 * Spinning rocket moved by its Rigidbody2D velocity. Any trigger contact damages a collider tagged
 * "Enemy" and despawns the rocket, with no sound.
 */
using UnityEngine;

public class AllyRocket01 : Bullet 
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
		// Subtracting from z turns it clockwise at 90 degrees per second.
		transform.eulerAngles -= Vector3.forward * 90f *Time.deltaTime;
	}
	
	protected override void OnTriggerEnter2D (Collider2D coll)
	{
		base.OnTriggerEnter2D (coll);
		if(coll.tag == "Enemy")
		{
			coll.GetComponent<CharacterData>().GetDamage(damage);
		}
		Deactive();
	}
}
