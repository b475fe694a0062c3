/*
 * Melee weapon: Fire plays the "fire" animation and blade sound, and Damage, a public wrapper
 * around Attack, hits every enemy, flying ones included, within 0.6 of the shoot point for full
 * damage.
 */
using UnityEngine;
using PathologicalGames;
using System.Collections.Generic;

public class Knife : Weapon {
    public override void Fire()
    {
        // Checking the current state keeps repeated Fire calls from restarting a swing already in
        // progress.
        if (!(anim.GetCurrentAnimatorStateInfo(0).IsName("fire")))
        {
            anim.Play("fire");
            SoundManager.PlaySound("blade");
        }
    }

    public override void Attack()
    {
        List<GameObject> listEnemy = GameManager.instance.FindNearestEnemies(shootPoint.transform.position, 0.6f, true);
        for (int i = 0; i < listEnemy.Count; i++)
        {
            listEnemy[i].GetComponent<CharacterData>().GetDamage(damage);
        }
    }

    public void Damage()
    {
        Attack();
    }
}
