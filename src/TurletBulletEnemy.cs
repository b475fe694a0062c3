/*
 * Runs the base trigger handling, damages a contacted Player or Ally by this bullet's damage, then
 * deactivates on every contact.
 */
using UnityEngine;

public class TurletBulletEnemy : Bullet
{
    protected override void OnTriggerEnter2D(Collider2D coll)
    {
        base.OnTriggerEnter2D(coll);
        if (coll.tag == "Player")
        {
            coll.GetComponent<PlayerController>().GetDamage(damage);
        }
        else if (coll.tag == "Ally")
        {
            coll.GetComponent<CharacterData>().GetDamage(damage);
        }

        Deactive();
    }
}
