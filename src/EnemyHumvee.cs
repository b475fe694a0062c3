/*
 * A vehicle enemy that adds frame time while attacking. Each time the total reaches fireRate, it
 * plays the attack animation and fires one pooled small rocket, with the sound only when on
 * screen.
 */
using UnityEngine;
using PathologicalGames;

public class EnemyHumvee : EnemySoldier {
	public Transform shootPoint;
	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			// Subtracting keeps the leftover time, so with fireRate 2 and time 2.03 the next
			// interval starts at 0.03.
			time = time - fireRate;
			anim.Play("attack");
			OnAttack();
		}
	}
	public void OnAttack(){
		Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletSmallRocket", shootPoint.position, Quaternion.identity);
		// A 180 degree turn about z reverses the spawn's identity facing.
		aBull.eulerAngles = Vector3.forward * 180;
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("missile");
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
