/*
 * Damages Enemy-tagged colliders it touches, then deactivates on every trigger contact, whatever
 * the tag.
 */
using UnityEngine;

public class BulletFlyPlayer : Bullet
{
		protected override void OnTriggerEnter2D (Collider2D coll)
		{
				base.OnTriggerEnter2D (coll);
				if (coll.tag == "Enemy") {
						coll.GetComponent<CharacterData> ().GetDamage (damage);
				}

				Deactive ();
		}
}
