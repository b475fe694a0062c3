/*
 * Rocket soldier whose OnAttack spawns a small rocket from the pool at shootPoint, turned 180
 * degrees, with a missile sound when in view.
 */
using UnityEngine;
using PathologicalGames;

public class EnemySoldier4 : EnemySoldier
{
    public Transform shootPoint;

    public override void OnAttackUpdate()
    {
        time += Time.deltaTime;
        if (time >= fireRate)
        {
            // The same accumulate-and-subtract timer as the base class, so its attack animation
            // keeps the same rhythm.
            time -= fireRate;
            anim.Play("attack");
        }
    }

    public void OnAttack()
    {
        Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletSmallRocket", shootPoint.position, Quaternion.identity);
        aBull.eulerAngles = Vector3.forward * 180f;
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("missile");
        }
    }
}
