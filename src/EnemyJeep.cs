/*
 * A jeep enemy that times its attacks like other soldiers. Each time the total reaches fireRate,
 * it plays the attack animation and starts a coroutine burst of four pooled bullets, 0.1 seconds
 * apart, each set to 5 damage. Its death spawns an explosion, one drop of 30 and a sound.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class EnemyJeep : EnemySoldier {
	public Transform shootPoint;
	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			// If one long frame pushes time past twice fireRate, only one burst starts; with
			// fireRate 0.5 and time 1.2, time becomes 0.7 and the next frame fires again.
			time = time - fireRate;
			anim.Play("attack");
			StartCoroutine(OnAttack());
		}
	}
	IEnumerator OnAttack(){
		Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
		aBull.eulerAngles = Vector3.forward * 180;
		// Damage is set on each spawn, so every pooled bullet deals 5 whatever value it held
		// before.
		aBull.GetComponent<Bullet>().damage = 5;
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("rifle");
		}
		// The four shots take 0.3 seconds; if fireRate is shorter, a new burst starts before this
		// one ends, since each attack runs its own coroutine.
		yield return new WaitForSeconds(0.1f);
		aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
		aBull.eulerAngles = Vector3.forward * 180;
		aBull.GetComponent<Bullet>().damage = 5;
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("rifle");
		}
		yield return new WaitForSeconds(0.1f);
		aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
		aBull.eulerAngles = Vector3.forward * 180;
		aBull.GetComponent<Bullet>().damage = 5;
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("rifle");
		}
		yield return new WaitForSeconds(0.1f);
		aBull = PoolManager.Pools["Bullet"].Spawn("BulletTurretEnemy", shootPoint.position, Quaternion.identity);
		aBull.eulerAngles = Vector3.forward * 180;
		aBull.GetComponent<Bullet>().damage = 5;
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("rifle");
		}
	}
	public override void OnDeath ()
	{
		base.OnDeath ();
		PoolManager.Pools["Effect"].Spawn("Explosion", this.transform.position, Quaternion.identity);
		Drop(30);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("explosion");
		}
	}
}
