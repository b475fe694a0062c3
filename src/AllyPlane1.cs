using UnityEngine;

/// <summary>
/// Plane ally that always moves and never attacks through state. A repeating timer instead fires a
/// plane bullet with a missile sound: first after 5 s, then every fireRate seconds, until death
/// cancels it.
/// </summary>
public class AllyPlane1 : AllyChopper 
{

	public override void Attack ()
	{
		base.Attack ();

		PathologicalGames.PoolManager.Pools["Bullet"].Spawn("BulletAllyPlane01", transform.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("missile");

	}

	public override void Init ()
	{
		base.Init ();
		// Cancelling first stops a reused pooled plane from stacking a second repeating timer.
		CancelInvoke("Attack");
		InvokeRepeating("Attack", 5f, fireRate);
	}

	public override void OnChangeState ()
	{
		base.OnChangeState ();

		if(State == STATE.DIE)
		{
			CancelInvoke("Attack");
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
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("explosion");
	}
}
