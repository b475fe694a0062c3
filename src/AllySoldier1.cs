using UnityEngine;

/// <summary>
/// Basic ally soldier. OnAttack fires one soldier bullet from shootPoint with a pistol sound.
/// </summary>
public class AllySoldier1 : AllySoldier {
	public Transform shootPoint;

	public void OnAttack()
	{
		PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllySoldier1", shootPoint.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("pistol");
	}
}
