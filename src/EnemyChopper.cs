/*
 * A flying enemy. Init lifts it 2 units and turns gravity off. Each DoUpdate picks ATTACK if any
 * ally within range is more than 2 units to its left, and MOVE otherwise. Attack is empty in this
 * class. On death, gravity returns so the wreck falls while "die" plays, and Deactive runs 3
 * seconds later.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;

public class EnemyChopper : EnemySoldier {
    public Transform shootPoint;

    public override void DoUpdate () {
        if (State==STATE.DIE) return;
        List<GameObject> listAllies = GameManager.instance.FindNearestAllies(transform.position, range, false);
        for (int i = 0; i < listAllies.Count; i++) {
            // With the chopper at x=10, an ally at 7.5 triggers ATTACK because it is below 8. An
            // ally at 9 does not.
            if (listAllies[i].transform.position.x<transform.position.x-2f) {
                State = STATE.ATTACK;
                return;
            }
        }
        State = STATE.MOVE;
        // PlaySound is called again on every update that ends in MOVE while the chopper is viewed.
        if (GameManager.instance.IsViewed(transform)) {
            SoundManager.PlaySound("chopper");
        }
    }

    public override void OnChangeState() {
        switch (State) {
            case EnemySoldier.STATE.IDLE:
                anim.Play("idle");
                rigid.velocity = Vector3.zero;
                break;
            case EnemySoldier.STATE.MOVE:
                anim.Play("idle");
                break;
            case EnemySoldier.STATE.ATTACK:
                anim.Play("idle");
                rigid.velocity = Vector3.zero;
                break;
            case EnemySoldier.STATE.DIE:
                // The chopper sound is stopped only when the chopper is viewed.
                if (GameManager.instance.IsViewed(transform)) {
                    SoundManager.StopSound("chopper");
                }
                anim.Play("die");
                Invoke("Deactive", 3);
                break;
        }
    }

    public override void OnAttackUpdate ()
    {
        time+=Time.deltaTime;
        if (time>=fireRate) {
            // Subtracting keeps the overshoot, so the firing rhythm does not drift.
            time-=fireRate;
            Attack();
        }
    }

    public virtual void Attack() {}

    public override void OnDeath() {
        base.OnDeath();
        // This runs after base.OnDeath, so the zero gravity set in Init is undone and the body
        // drops.
        rigid.gravityScale = 1f;
    }

    public override void Init()
    {
        base.Init();
        rigid.gravityScale=0f;
        // The lift is applied on top of wherever base.Init placed the chopper.
        transform.position += Vector3.up*2f;
    }
}
