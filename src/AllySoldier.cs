/*
 * State machine that every ally unit builds on. Each frame DoUpdate picks a state from nearby
 * enemies, then Update runs the hook for that state. The State setter calls OnChangeState only on
 * a real change, so animation and velocity setup happen once per transition. Init must run before
 * Update because it fetches the Animator and Rigidbody2D and registers the unit with GameManager.
 */
using UnityEngine;

public class AllySoldier : CharacterData {
	STATE state;
	protected STATE oldState;
	public float range;
	public float fireRate;
	public float v;
	public bool canFly;

	protected float time;
	protected Animator anim;
	protected Rigidbody2D rigid;

	public STATE State {
		get { return state; }
		set { 
			// Reassigning the current state does nothing, so DoUpdate setting the same state every
			// frame does not restart animations.
			if (state != value) {
				oldState = state;
				state = value;
				OnChangeState ();
			}
		}
	}
	
	public enum STATE
	{
		IDLE,MOVE,ATTACK,DIE
	}
	
	void Update () {
		DoUpdate ();
		switch (State) {
		case STATE.IDLE: OnIdleUpdate ();
			break;
		case STATE.MOVE: OnMoveUpdate ();
			break;
		case STATE.ATTACK: OnAttackUpdate ();
			break;
		case STATE.DIE: OnDieUpdate ();
			break;
		}
	}
	
	public virtual void DoUpdate()
	{
		if (State != STATE.DIE){
			
		    var listEnemies = GameManager.instance.FindNearestEnemies(transform.position, range);
			for(int i = 0; i< listEnemies.Count;i++)
			{
				// Only enemies at a greater x trigger an attack. Enemies behind are ignored and
				// the unit keeps moving.
				if (listEnemies[i].transform.position.x > transform.position.x)
				{
					State = STATE.ATTACK;
					return;
				}
			}
			
			State = STATE.MOVE;
		}
	}
	
	public virtual void OnIdleUpdate ()
	{
	}
	
	public virtual void OnMoveUpdate ()
	{
		// Keeps the vertical velocity so gravity still acts while walking.
		rigid.velocity = new Vector2(v,rigid.velocity.y);

	}
	
	public virtual void OnDieUpdate ()
	{
	}
	
	public virtual void OnAttackUpdate() {
		time += Time.deltaTime;
		if(time >= fireRate){
			time -= fireRate;
			
			anim.Play("attack");
		}
	}

	public virtual void OnChangeState(){
		switch(State){
		case STATE.IDLE:
			anim.Play("idle");
			rigid.velocity = Vector3.zero;
			break;
		case STATE.MOVE:
			anim.Play("move");
			break;
		case STATE.ATTACK:
			anim.Play("idle");
			rigid.velocity = Vector3.zero;
			GetComponent<SpriteRenderer>().color = Color.white;
			break;
		case STATE.DIE:
			anim.Play("die");
			Invoke("Deactive",2f);
			break;
		}	
	}

	public override void OnDeath()
	{
		base.OnDeath ();
		// Entering DIE plays "die" and schedules the despawn 2 s later.
		State = STATE.DIE;
		GameManager.instance.RemoveAlly(gameObject);
		gameObject.layer = 14;
		if(GameManager.instance.IsViewed(transform)) SoundManager.PlaySound("soldierDeath");
	}

	private void Deactive() {
		PathologicalGames.PoolManager.Pools["Enemy"].Despawn(transform);
	}

	public override void Init ()
	{
		base.Init ();
		// On a fresh object the state already defaults to IDLE, so this assignment does nothing.
		// On a pooled unit reused after DIE, it triggers OnChangeState with anim and rigid left
		// over from the earlier Init.
		State = STATE.IDLE;
		// Starting at fireRate makes the first attack happen on the first ATTACK frame.
		time = fireRate;
		transform.localEulerAngles = new Vector3(0, 180, 0);
		anim = GetComponent<Animator>();
		GameManager.instance.AddAlly(gameObject, canFly);
		rigid = GetComponent<Rigidbody2D>();
		gameObject.layer = 10;
		GetComponent<SpriteRenderer>().color =  Color.white;
	}
}
