/*
 * Soldier variant whose OnAttack spawns one pooled enemy bullet at shootPoint, turns it 180
 * degrees to face left, and plays a pistol sound only when IsViewed holds.
 */
using UnityEngine;
using PathologicalGames;

public class EnemySoldier1 : EnemySoldier
{
    public Transform shootPoint;

    public void OnAttack()
    {
        Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletEnemySoldier1", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward * 180f;
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("pistol");
        }
    }
}
