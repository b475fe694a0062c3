/*
 * Same flight as the ally plane bullet: fixed leftward speed, five-second expiry, and non-Ground
 * contacts deal damage, deactivate it, then play an explosion if visible.
 */
using UnityEngine;

public class BulletEnemyPlane1 : Bullet
{
		public Rigidbody2D rigid;

		void OnEnable ()
		{
				CancelInvoke ("Deactive");
				if (gameObject.activeInHierarchy)
						Invoke ("Deactive", 5f);
		}

		protected override void OnTriggerEnter2D (Collider2D coll)
		{
				base.OnTriggerEnter2D (coll);
				if (coll.tag != "Ground") {
						CharacterData data = coll.GetComponent<CharacterData> ();
						if (data != null)
								data.GetDamage (damage);
						Deactive ();

						if (GameManager.instance.IsViewed (transform))
								SoundManager.PlaySound ("explosion");
				}

		}

		// Update is called once per frame
		void Update ()
		{
				// Horizontal speed is forced to -3 every frame; vertical velocity is kept.
				rigid.velocity = new Vector3 (-3, rigid.velocity.y);
		}
}
