/*
 * Fires pooled bullets carrying the pistol's aim and damage, then plays a sound.
 */
using UnityEngine;

public class Pistol : Weapon {
    public override void Attack() {
        base.Attack();
        var bullet = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("pistol_bullet", shootPoint.position, Quaternion.identity);
        // Spawned unrotated, so heading is copied here.
        bullet.eulerAngles = transform.eulerAngles;
        bullet.GetComponent<Bullet>().damage = damage;
        SoundManager.PlaySound("pistol");
    }
}
