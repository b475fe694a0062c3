/*
 * Ally unit whose attack fires a burst of three turret bullets, 0.1 s apart and each set to 5
 * damage, once every fireRate seconds. Its death adds an explosion effect and a death sound.
 */
using UnityEngine;
using System.Collections;

public class AllyBike : AllySoldier
{
	public Transform shootPoint;


	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			// Subtracting instead of zeroing keeps the overshoot, so bursts stay on a steady
			// cadence. For example, with fireRate 1, a frame that reaches 1.02 leaves 0.02 toward
			// the next burst.
			time -= fireRate;
			anim.Play("attack");
			// The burst runs as a coroutine so its shots spread across frames without blocking
			// Update. It keeps running even if the state changes mid-burst.
			StartCoroutine(OnAttack());
		}

	}

	IEnumerator OnAttack()
	{
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", shootPoint.position, Quaternion.identity);
		// Damage is assigned on each spawned instance, replacing whatever the prefab's Bullet
		// component holds.
		aBull.GetComponent<Bullet>().damage = 5f;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("rifle");
		
		yield return new WaitForSeconds(0.1f);

		aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", shootPoint.position, Quaternion.identity);
		aBull.GetComponent<Bullet>().damage = 5f;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("rifle");
		
		yield return new WaitForSeconds(0.1f);
		
		aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", shootPoint.position, Quaternion.identity);
		aBull.GetComponent<Bullet>().damage = 5f;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("rifle");
		
		yield return new WaitForSeconds(0.1f);
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("soldierDeath");
	}
}
