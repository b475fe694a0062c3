/*
 * Ally tank whose attack update only plays the "attack" animation. OnAttackRocket launches a
 * rocket from shootPoint; its float argument is ignored. Death adds an explosion effect and sound.
 */
using UnityEngine;

public class AllyLargeTank : AllySoldier {
	public Transform shootPoint;


	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			time -= fireRate;
			anim.Play("attack");
		}
		
	}

	public void OnAttackRocket(float f)
	{
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyChopper02", shootPoint.position, Quaternion.identity);
		// Speed is 3 × 4 = 12 units/s to the right, three times a chopper rocket.
		aBull.GetComponent<Ally02Rocket>().Init(Vector2.right * 3f* 4f);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("explosion");
	}
}
