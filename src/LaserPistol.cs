/*
 * Weapon whose Attack, after the base attack, spawns a "laser_bullet" from the pool at the shoot
 * point, gives it the weapon's rotation and damage, and plays the pistol sound.
 */
using UnityEngine;
using PathologicalGames;

public class LaserPistol : Weapon
{
    public override void Attack()
    {
        base.Attack();
        Transform bullet = PoolManager.Pools["Bullet"].Spawn("laser_bullet", shootPoint.position, Quaternion.identity);
        bullet.eulerAngles = transform.eulerAngles;
        bullet.GetComponent<Bullet>().damage = damage;
        SoundManager.PlaySound("pistol");
    }

}
