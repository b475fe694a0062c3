/*
 * Base projectile that moves along its local right at velocity units per second. It returns to the
 * "Bullet" pool through Deactive, which can also spawn an effect, or when it goes off camera.
 */
using UnityEngine;

public class Bullet : MonoBehaviour {
	public float damage;
	public float velocity;
	public string effect;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.position += transform.right * velocity *Time.deltaTime;
	}	

	protected virtual void OnTriggerEnter2D(Collider2D coll)
	{

	}

	public virtual void Deactive()
	{
		// The activeSelf check keeps a bullet that was already despawned, for example by
		// OnBecameInvisible, from being despawned again or spawning a second effect.
		if (gameObject.activeSelf) {
			if(effect != string.Empty)
				PathologicalGames.PoolManager.Pools["Effect"].Spawn(effect, transform.position,Quaternion.identity);
			PathologicalGames.PoolManager.Pools["Bullet"].Despawn(transform);
		}
	}

	public void OnBecameInvisible()
	{
		if(gameObject.activeSelf)
		{
			PathologicalGames.PoolManager.Pools["Bullet"].Despawn(transform);
		}
	}
}
