/*
 * Variant with no projectile: OnAttack deals 5 damage straight to each target within range that
 * stands to the soldier's left, the same test DoUpdate uses to enter ATTACK.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class EnemySoldier5 : EnemySoldier
{
    public void OnAttack()
    {
        List<GameObject> listPlayer = GameManager.instance.FindNearestAllies(transform.position, range);
        for (int i = 0; i < listPlayer.Count; i++)
        {
            if (listPlayer[i].transform.position.x < transform.position.x)
            {
                // The player and allies take damage through different components, so a target with
                // neither tag is skipped.
                if (listPlayer[i].tag == "Player")
                    listPlayer[i].GetComponent<PlayerController>().GetDamage(5);
                else if (listPlayer[i].tag == "Ally")
                    listPlayer[i].GetComponent<CharacterData>().GetDamage(5);
            }
        }
    }
}
