/*
 * Ally vehicle whose firing cycle is a four-shot burst of 5-damage turret bullets, 0.1 s apart, so
 * a burst spans 0.3 s. With a fireRate below 0.3, a new burst starts before the previous one ends
 * and the two overlap. Death adds an explosion effect and sound.
 */
using UnityEngine;
using System.Collections;

public class AllyJeep : AllySoldier {
	public Transform shootPoint;

	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		// Example: fireRate 2 with frames of 0.5 s gives time 0.5, 1.0, 1.5, then 2.0. It fires
		// and resets to 0.
		if(time >= fireRate){
			time -= fireRate;
			anim.Play("attack");
			// Started as a coroutine so the four shots spread over 0.3 s instead of leaving in one
			// frame.
			StartCoroutine(OnAttack());
		}

	}

	IEnumerator OnAttack()
	{
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", shootPoint.position, Quaternion.identity);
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

		aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletTurretAlly", shootPoint.position, Quaternion.identity);
		aBull.GetComponent<Bullet>().damage = 5f;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("rifle");
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("explosion");
	}
}
