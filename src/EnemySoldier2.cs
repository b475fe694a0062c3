/*
 * Soldier variant that fires bursts: each time the fire timer passes fireRate it plays the attack
 * animation and starts a coroutine that spawns three bullets 0.1 seconds apart. Each bullet is
 * turned 180 degrees, and the pistol sound plays only while the soldier is in view.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class EnemySoldier2 : EnemySoldier
{
    public Transform shootPoint;

    public override void OnAttackUpdate()
    {
        time += Time.deltaTime;
        if (time >= fireRate)
        {
            // As in the base class, the remainder is kept, so bursts start every fireRate seconds
            // on average.
            time -= fireRate;
            anim.Play("attack");
            StartCoroutine(OnAttack());
        }
    }

    IEnumerator OnAttack()
    {
        Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletEnemySoldier1", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward * 180f;
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("pistol");
        }
        // A burst spans 0.2 seconds, so with a fireRate below that a new burst starts before the
        // last one ends.
        yield return new WaitForSeconds(0.1f);
        aBull = PoolManager.Pools["Bullet"].Spawn("BulletEnemySoldier1", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward * 180f;
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("pistol");
        }
        yield return new WaitForSeconds(0.1f);
        aBull = PoolManager.Pools["Bullet"].Spawn("BulletEnemySoldier1", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward * 180f;
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("pistol");
        }
    }
}
