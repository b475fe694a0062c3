/*
 * An enemy plane that attacks on a timer, not per frame. Init restarts a repeating Attack call
 * after 5 seconds at fireRate intervals. DoUpdate holds it in MOVE unless it is dead, and a change
 * to DIE cancels the timer.
 */
using UnityEngine;
using PathologicalGames;

public class EnemyPlane01 : EnemyChopper {
	public override void Attack ()
	{
		base.Attack ();
		PoolManager.Pools["Bullet"].Spawn("BulletEnemyPlane01", this.transform.position, Quaternion.identity);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("missile");
		}
	}
	public override void Init ()
	{
		base.Init ();
		// Cancelling first keeps a repeated Init call from stacking two repeating timers.
		CancelInvoke("Attack");
		InvokeRepeating("Attack", 5, fireRate);
	}
	public override void OnChangeState ()
	{
		base.OnChangeState ();
		if(State == STATE.DIE) CancelInvoke("Attack");
	}
	public override void DoUpdate ()
	{
		// Forcing MOVE every update keeps the plane flying.
		if(State != STATE.DIE) State = STATE.MOVE;
	}
	public override void OnDeath ()
	{
		base.OnDeath ();
		PoolManager.Pools["Effect"].Spawn("Explosion", this.transform.position, Quaternion.identity);
		Drop(60);
		Drop(60);
		if(GameManager.instance.IsViewed(this.transform)){
			SoundManager.PlaySound("explosion");
		}
	}
}
