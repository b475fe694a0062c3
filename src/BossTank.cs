using UnityEngine;

/// <summary>
/// Enemy boss tank with two launch points. OnAttack fires a small rocket turned to face left.
/// OnAttackRocket fires a mirrored rocket moving left. On death it spawns an explosion and calls
/// Drop twice.
/// </summary>
public class BossTank : EnemySoldier {
	public Transform shootPoint;
	public Transform shootPointRocket;

	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			time -= fireRate;
			anim.Play("attack");
		}
		
	}
	
	public void OnAttack()
	{
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletSmallRocket", shootPoint.position, Quaternion.identity);
		// A 180 degree turn about z points transform.right left, the axis Bullet.Update moves
		// along.
		aBull.eulerAngles = Vector3.forward * 180f;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
	}

	public void OnAttackRocket(float f)
	{
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletEnemyChopper02", shootPointRocket.position, Quaternion.identity);
		aBull.localScale = new Vector3(-1, 1, 1);
		// Speed scales with f. For example, f = 4 gives velocity (-12, 0).
		aBull.GetComponent<Enemy02Rockey>().Init(Vector2.left * f * 3f);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
		Drop(80f);
		// A second call gives a second, separate drop.
		Drop(80f);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("explosion");
	}
}
