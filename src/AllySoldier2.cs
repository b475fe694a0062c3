using UnityEngine;
using System.Collections;

/// <summary>
/// Ally soldier that starts a three-shot pistol burst, 0.1 s apart, together with each attack
/// animation, once every fireRate seconds.
/// </summary>
public class AllySoldier2 : AllySoldier {
	public Transform shootPoint;

	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			// Keeps the leftover time so the bursts stay evenly spaced.
			time -= fireRate;
			anim.Play("attack");
			StartCoroutine(OnAttack());
		}

	}

	IEnumerator OnAttack()
	{
		// Damage is not set here, so these bullets keep the prefab's value.
		PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllySoldier1", shootPoint.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("pistol");
		
		yield return new WaitForSeconds(0.1f);
		
		PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllySoldier1", shootPoint.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("pistol");
		
		yield return new WaitForSeconds(0.1f);
		
		PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllySoldier1", shootPoint.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("pistol");
	}
}
