/*
 * Moves a bullet left at a fixed speed and expires it after five seconds; touching anything not
 * tagged Ground damages it, plays an explosion if visible, then deactivates.
 */
using UnityEngine;

public class BulletAllyPlane1 : Bullet
{
		public Rigidbody2D rigid;

		void OnEnable ()
		{
				// Clearing any pending timer first keeps re-enabling from stacking several
				// Deactive calls.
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

						if (GameManager.instance.IsViewed (transform))
								SoundManager.PlaySound ("explosion");

						Deactive ();
				}

		}

		// Update is called once per frame
		void Update ()
		{
				rigid.velocity = new Vector3 (-3, rigid.velocity.y);
		}
}
