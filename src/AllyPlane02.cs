using UnityEngine;
using System.Collections;

/// <summary>
/// Plane ally that never enters ATTACK, because DoUpdate forces MOVE unless it is dead. Its only
/// shots therefore come from OnChangeState. On death, if the nearest enemy within range is less
/// than 0.3 units away horizontally, it drops three rockets from its own position, 0.2 s apart.
/// </summary>
public class AllyPlane02 : AllyChopper 
{

	public override void Attack ()
	{
		base.Attack ();
		StartCoroutine(Fire());
	}
	
	IEnumerator Fire()
	{
		Transform aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyChopper01", transform.position, Quaternion.identity);
		// Launches with zero velocity, so the rocket starts at rest and only spins. Any further
		// motion comes from its Rigidbody2D settings.
		aBull.GetComponent<Ally02Rocket>().Init(Vector2.zero);
		yield return new WaitForSeconds(0.2f);

		aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyChopper01", transform.position, Quaternion.identity);
		aBull.GetComponent<Ally02Rocket>().Init(Vector2.zero);
		yield return new WaitForSeconds(0.2f);
		
		aBull = PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyChopper01", transform.position, Quaternion.identity);
		aBull.GetComponent<Ally02Rocket>().Init(Vector2.zero);
		yield return new WaitForSeconds(0.2f);
	}


	public override void Init ()
	{
		base.Init ();
	}

	public override void OnChangeState ()
	{
		base.OnChangeState ();
		// The base handling has already started the 3 s despawn timer.
		if(State == STATE.DIE)
		{
			var nearestEnemy = GameManager.instance.FindNearestEnemy(transform.position, range);
			// Checked once, at the moment of death. An enemy 0.25 units away triggers the drop;
			// one 0.3 units away does not.
			if (nearestEnemy != null && Mathf.Abs(transform.position.x - nearestEnemy.transform.position.x) < 0.3f)
			{
				Attack();
			}
		}
	}

	public override void DoUpdate ()
	{
			if (State!= STATE.DIE)
				State = STATE.MOVE;
	}

	public override void OnDeath ()
	{
		base.OnDeath ();
		PathologicalGames.PoolManager.Pools["Effect"].Spawn("Explosion", transform.position, Quaternion.identity);
	}
}
