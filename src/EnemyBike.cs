/*
 * A ground enemy that, while attacking, fires a three-round burst from shootPoint each time its
 * timer reaches fireRate, and on death spawns an explosion and a drop. Each bullet comes from the
 * "Bullet" pool, is turned 180 degrees about z and deals 5 damage. Sounds play only when
 * GameManager reports the bike as viewed.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections;

public class EnemyBike : EnemySoldier
{
    public Transform shootPoint;

    public override void OnAttackUpdate()
    {
        time += Time.deltaTime;
        if (time >= fireRate)
        {
            // Subtracting keeps the overshoot, so with fireRate 1 and time 1.03, 0.03 carries
            // toward the next burst.
            time -= fireRate;
            anim.Play("attack");
            // The coroutine spaces three shots 0.1 seconds apart, so a fireRate under 0.2 lets
            // bursts overlap.
            StartCoroutine(OnAttack());
        }
    }

    IEnumerator OnAttack()
    {
        Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
        aBull.GetComponent<Bullet>().damage=5;
        aBull.eulerAngles = Vector3.forward*180f;
        if (GameManager.instance.IsViewed(transform)) {
            SoundManager.PlaySound("rifle");
        }
        yield return new WaitForSeconds(0.1f);
        aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward*180f;
        aBull.GetComponent<Bullet>().damage=5;
        if (GameManager.instance.IsViewed(transform)) {
            SoundManager.PlaySound("rifle");
        }
        yield return new WaitForSeconds(0.1f);
        aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward*180f;
        aBull.GetComponent<Bullet>().damage=5;
        if (GameManager.instance.IsViewed(transform)) {
            SoundManager.PlaySound("rifle");
        }
        // This final wait comes after the last shot and delays nothing.
        yield return new WaitForSeconds(0.1f);
    }

    public override void OnDeath ()
    {
        base.OnDeath();
        PoolManager.Pools["Effect"].Spawn("Explosion",transform.position, Quaternion.identity);
        Drop(20);
        if (GameManager.instance.IsViewed(transform)) {
            SoundManager.PlaySound("soldierDeath");
        }
    }
}
