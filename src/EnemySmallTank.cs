/*
 * A small tank enemy with a public OnAttack that fires a pooled rocket from shootPoint turned 180
 * degrees. Its death spawns an explosion, one drop of 40 and, when on screen, a sound.
 */
using UnityEngine;
using PathologicalGames;
public class EnemySmallTank : EnemySoldier {
	public Transform shootPoint;
	public void OnAttack(){
		Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletSmallRocket", shootPoint.position, Quaternion.identity);
		aBull.eulerAngles = Vector3.forward * 180;
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("missile");
		}
	}
	public override void OnDeath ()
	{
		base.OnDeath ();
		PoolManager.Pools["Effect"].Spawn("Explosion", this.transform.position, Quaternion.identity);
		Drop(40);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("explosion");
		}
	}
}
