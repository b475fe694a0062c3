using UnityEngine;

/// <summary>
/// Ally soldier whose attack update only plays the animation. OnAttack fires a 5-damage small
/// rocket, but no shown code calls it.
/// </summary>
public class AllySoldier4 : AllySoldier {
	public Transform shootPoint;
	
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
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletSmallRocketAlly", shootPoint.position, Quaternion.identity);
		aBull.GetComponent<Bullet>().damage = 5f;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");
	}
}
