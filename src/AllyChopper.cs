/*
 * Base class for flying allies. Init lifts the unit 2 units and turns gravity off. It attacks only
 * enemies more than 2 units ahead, calling the virtual Attack every fireRate seconds. On death
 * gravity returns, so the wreck falls before despawning after 3 s.
 */
using UnityEngine;

public class AllyChopper : AllySoldier {
	public Transform shootPoint;

	public override void DoUpdate ()
	{
		if (State != STATE.DIE){
			
			var listEnemies = GameManager.instance.FindNearestEnemies(transform.position, range);
			for(int i = 0; i< listEnemies.Count;i++)
			{
				// The +2 margin means enemies directly below, or less than 2 units ahead, do not
				// stop the chopper.
				if (listEnemies[i].transform.position.x > transform.position.x + 2)
				{
					State = STATE.ATTACK;
					return;
				}
			}
			
			State = STATE.MOVE;
			
			// Reached on every frame the unit is not attacking, so the chopper sound is requested
			// each frame while it moves.
			if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("chopper");
		}
	}

	public override void OnChangeState()
	{
		switch(State){
		case STATE.IDLE:
			anim.Play("idle");
			rigid.velocity = Vector2.zero;
			break;
		case STATE.MOVE:
			anim.Play("idle");
			
			break;
		case STATE.ATTACK:
			anim.Play("idle");
			rigid.velocity = Vector2.zero;
			break;
		case STATE.DIE:
			anim.Play("die");
			Invoke("Deactive",3f);
			if(GameManager.instance.IsViewed(transform)) SoundManager.StopSound("chopper");
			break;
		}	
	}

	public override void OnAttackUpdate ()
	{
		time += Time.deltaTime;
		if(time >= fireRate){
			time -= fireRate;
			Attack();
		}
	}

	public override void OnDeath()
	{
		base.OnDeath ();
		rigid.gravityScale = 1f;
	}

	public override void Init ()
	{
		base.Init ();
		// Must follow base.Init, which fetches rigid.
		rigid.gravityScale = 0f;
		transform.position +=Vector3.up * 2;

	}
	
	public virtual void Attack()
	{

	}
}
