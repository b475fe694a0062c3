/*
 * An enemy chopper variant. After the base attack logic, its attack starts a coroutine that fires
 * three pooled rockets leftward, 0.3 seconds apart. Its death spawns an explosion effect, makes
 * two drop calls and plays a sound when on screen.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;
public class EnemyChopper02 : EnemyChopper {
	public override void Attack ()
	{
		base.Attack ();
		StartCoroutine(Shooting());
	}
	IEnumerator Shooting(){
		Transform aBull = PoolManager.Pools["Bullet"].Spawn("BulletEnemyChopper02", shootPoint.position, Quaternion.identity);
		// A negative x scale mirrors the rocket sprite to match the leftward velocity of 4 units a
		// second that Init gives it.
		aBull.localScale = new Vector3(-1,1,1);
		aBull.GetComponent<Enemy02Rockey>().Init(Vector2.left*4);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("missile");
		}
		// The burst spans 0.6 seconds; Unity stops a coroutine if its object is deactivated, which
		// would skip the remaining shots.
		yield return new WaitForSeconds(0.3f);
		aBull = PoolManager.Pools["Bullet"].Spawn("BulletEnemyChopper02", shootPoint.position, Quaternion.identity);
		aBull.localScale = new Vector3(-1,1,1);
		aBull.GetComponent<Enemy02Rockey>().Init(Vector2.left*4);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("missile");
		}
		yield return new WaitForSeconds(0.3f);
		aBull = PoolManager.Pools["Bullet"].Spawn("BulletEnemyChopper02", shootPoint.position, Quaternion.identity);
		aBull.localScale = new Vector3(-1,1,1);
		aBull.GetComponent<Enemy02Rockey>().Init(Vector2.left*4);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("missile");
		}
	}
	public override void OnDeath ()
	{
		base.OnDeath ();
		PoolManager.Pools["Effect"].Spawn("Explosion", this.transform.position, Quaternion.identity);
		// Drop is called twice with 60, so two separate drops are attempted.
		Drop(60);
		Drop(60);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("explosion");
		}
	}
}
