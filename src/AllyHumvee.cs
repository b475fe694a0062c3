/*
 * Ally vehicle that fires one 5-damage small rocket every fireRate seconds, on the same frame the
 * attack animation starts. It adds an explosion effect and sound on death.
 */
using UnityEngine;

public class AllyHumvee : AllySoldier {
	public Transform shootPoint;

	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			// Keeps the overshoot, so the firing interval does not drift.
			time -= fireRate;
			anim.Play("attack");
			OnAttack();
		}
		
	}

	public void OnAttack()
	{
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletSmallRocketAlly", shootPoint.position, Quaternion.identity);
		aBull.GetComponent<Bullet>().damage = 5f;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("explosion");
	}
}
