/*
 * Chopper variant whose Attack launches three rockets 0.3 s apart from shootPoint, each moving
 * right at 4 units/s. Its death adds an explosion effect and sound on top of the chopper's falling
 * wreck.
 */
using UnityEngine;
using System.Collections;

public class AllyChopper2 : AllyChopper {

	public override void Attack ()
	{
		// The base Attack is empty, so the coroutine does all the firing.
		base.Attack ();
		StartCoroutine(Shooting());
	}

	IEnumerator Shooting()
	{
		
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyChopper02", shootPoint.position, Quaternion.identity);
		// Init overwrites the rocket's velocity, replacing the default leftward launch of the
		// parameterless overload.
		aBull.GetComponent<Ally02Rocket>().Init(Vector2.right * 4f);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
		
		yield return new WaitForSeconds(0.3f);
		
		aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyChopper02", shootPoint.position, Quaternion.identity);
		aBull.GetComponent<Ally02Rocket>().Init(Vector2.right * 4f);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
		
		yield return new WaitForSeconds(0.3f);
		
		aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyChopper02", shootPoint.position, Quaternion.identity);
		aBull.GetComponent<Ally02Rocket>().Init(Vector2.right * 4f);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("explosion");
	}
}
