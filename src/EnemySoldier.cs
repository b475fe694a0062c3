/*
 * Runs a pooled ground enemy as a four-state machine: each frame, unless dead, DoUpdate picks
 * ATTACK when the player or an ally within range stands to its left and MOVE otherwise, then the
 * hook for that state runs. Setting State reacts only to a real change, calling OnChangeState to
 * play the matching animation and stop the body or schedule its removal. Init must run after every
 * spawn, since it resets the state, fire timer, layer and colour and registers with GameManager.
 * OnDeath unregisters the soldier, pays its bonus and leaves the die animation two seconds before
 * despawning.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class EnemySoldier : CharacterData {
    public enum STATE
    {
        IDLE,
        MOVE,
        ATTACK,
        DIE
    }
    private STATE state;
    public STATE State
    {
        get { return state; }
        set
        {
            // Assigning the current state again is ignored, so the writes DoUpdate makes every
            // frame replay no animation; oldState keeps the previous value only on a real change.
            if (state != value)
            {
                oldState = state;
                state = value;
                OnChangeState();
            }
        }
    }
    public float range;
    public float fireRate;
    public float v;
    public bool canFly;
    public int  moneyBonus;
    protected float time;
    protected STATE oldState;
    protected Animator anim;
    protected Rigidbody2D rigid;


    // Update is called once per frame
    void Update () {
        // DoUpdate runs before the switch, so the state hook of this frame already sees the state
        // chosen for it.
        DoUpdate();
        switch (State)
        {
            case STATE.IDLE:
                OnIdleUpdate();
                break;
            case STATE.MOVE:
                OnMoveUpdate();
                break;
            case STATE.ATTACK:
                OnAttackUpdate();
                break;
            case STATE.DIE:
                OnDieUpdate();
                break;
        }
        // Any enemy that passes x = -3 goes back to the pool, whatever its state.
        if (transform.position.x < -3f) PoolManager.Pools["Enemy"].Despawn(transform);
	}

    public virtual void DoUpdate()
    {
        // A dead soldier keeps the DIE state; without this check it would be switched back to
        // MOVE.
        if (State != STATE.DIE)
        {
            List<GameObject> listPlayer = GameManager.instance.FindNearestAllies(transform.position, range);
            for (int i = 0; i < listPlayer.Count; i++)
            {
                // Only targets with a smaller x count, so a soldier walks on past anything to its
                // right.
                if (listPlayer[i].transform.position.x < transform.position.x)
                {
                    State = STATE.ATTACK;
                    return;
                }
            }
            State = STATE.MOVE;
        }
    }
    public virtual void OnIdleUpdate()
    {

    }
    public virtual void OnMoveUpdate()
    {
        // Moves left at speed v and keeps the vertical velocity, so gravity still acts.
        rigid.velocity = new Vector2(-v, rigid.velocity.y);
    }
    public virtual void OnDieUpdate()
    {

    }
    public virtual void OnAttackUpdate()
    {
        // fireRate is subtracted rather than time being reset, so overshoot carries over: with
        // fireRate 1 and a frame ending at 1.02, the next shot comes 0.98 later. Because Init sets
        // time to fireRate, the first attack plays at once.
        time += Time.deltaTime;
        if (time >= fireRate)
        {
            time -= fireRate;
            anim.Play("attack");
        }
    }

    public virtual void OnChangeState()
    {
        switch (State)
        {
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
                // The two-second delay gives the die animation time to play before Deactive
                // despawns the soldier.
                Invoke("Deactive", 2f);
                break;
        }
    }
    public override void OnDeath()
    {
        base.OnDeath();
        // The state change plays the die animation and schedules the despawn through
        // OnChangeState.
        State = STATE.DIE;
        GameManager.instance.RemoveEnemy(gameObject);
        // Moves the body from layer 12, set in Init, to layer 14.
        gameObject.layer = 14;
        PlayerController.instance.Money += moneyBonus;
        if (GameManager.instance.IsViewed(transform))
        {
            SoundManager.PlaySound("soldierDeath");
        }
    }
    void Deactive()
    {
        PoolManager.Pools["Enemy"].Despawn(transform);
    }
    public override void Init()
    {
        // Layer and colour are set again here because OnDeath and OnChangeState change them during
        // a life; canFly decides which of GameManager's enemy lists receives the soldier.
        base.Init();
        State = STATE.IDLE;
        time = fireRate;
        anim = GetComponent<Animator>();
        GameManager.instance.AddEnemy(gameObject, canFly);
        rigid = GetComponent<Rigidbody2D>();
        gameObject.layer = 12;
        GetComponent<SpriteRenderer>().color = Color.white;
    }

    public void Drop(float percent)
    {
        // With int arguments Random.Range gives 0 to 99, so percent 30 passes on 0 to 30, which is
        // 31 of the 100 values, and percent 0 still passes on a roll of 0.
        float rand = Random.Range(0, 100);
        if (rand <= percent)
        {
            Transform item = PoolManager.Pools["Bullet"].Spawn("health", transform.position + Vector3.up * 0.5f, Quaternion.identity);
            item.GetComponent<Item>().Init();
        }
    }
}
