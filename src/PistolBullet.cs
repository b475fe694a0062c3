/*
 * On any trigger hit, damages enemies, adds 5 money to the player, then deactivates.
 */
using UnityEngine;

public class PistolBullet : Bullet {
    protected override void OnTriggerEnter2D(Collider2D coll) {
        base.OnTriggerEnter2D(coll);
        if (coll.tag == "Enemy") {
            coll.GetComponent<CharacterData>().GetDamage(damage);
            
            PlayerController.instance.Money += 5;
        }
        // Runs for every collider, not just enemies.
        Deactive();
    }
}
