/*
 * Ally tank that can fire a 5-damage small rocket from shootPoint and adds an explosion effect and
 * sound on death. No shown code calls OnAttack; the inherited attack update only plays the
 * "attack" animation.
 */
using UnityEngine;

public class AllySmallTank : AllySoldier {
	public Transform shootPoint;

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
