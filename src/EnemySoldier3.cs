/*
 * Soldier variant whose OnAttack spawns a "BulletTurretEnemy" from the pool at shootPoint, turns
 * it to face left, sets its damage to 5 and plays a pistol sound when in view.
 */
using UnityEngine;
using PathologicalGames;

public class EnemySoldier3 : EnemySoldier
{
    public Transform shootPoint;

    public void OnAttack()
    {
        Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward * 180;
        aBull.GetComponent<Bullet>().damage = 5;
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("pistol");
        }
    }
}
