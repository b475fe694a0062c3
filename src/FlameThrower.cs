/*
 * Continuous-fire weapon that leaves Fire and Attack empty and drives itself from Update: while
 * the player fires with armor left it shows the flame and plays "start", and when firing stops or
 * armor runs out it plays "end". While firing, armor drains one unit per eighth of a second, and
 * every enemy in ListEnemy, which FlameEffect fills, takes damage scaled by frame time.
 */
using UnityEngine;
using System.Collections.Generic;
using PathologicalGames;

public class FlameThrower : Weapon
{

    public Animator flame;
    private List<GameObject> listEnemy;
    public List<GameObject> ListEnemy
    {
        // Created on first use, so FlameEffect can add to it before this component has set
        // anything up.
        get { if(listEnemy == null)
            {
                listEnemy = new List<GameObject>();
            }
            return listEnemy;
        }
    }
    bool isFiring = false;

    public override void Fire()
    {
    }
	void Update () {
        if (!isFiring && armor > 0)
        {
            if (PlayerController.instance.IsFiring)
            {
                isFiring = true;
                flame.gameObject.SetActive(true);
                flame.Play("start");
            }
        }
        else
        {
            if (isFiring == true)
            {
                if ((!PlayerController.instance.IsFiring) || armor <= 0)
                {
                    // "end" is played only from burn or start, so an ending or idle flame is not
                    // restarted.
                    if (flame.GetCurrentAnimatorStateInfo(0).IsName("burn") || flame.GetCurrentAnimatorStateInfo(0).IsName("start"))
                    {
                        flame.Play("end");
                    }
                    isFiring = false;
                }
            }
        }
        if (isFiring)
        {
            // timeCount rises by 8 per second and each whole unit spends one armor, so 80 armor
            // lasts 10 seconds of firing; armor stops at 0.
            timeCount += Time.deltaTime * 8;
            if (timeCount > 1)
            {
                timeCount -= 1;
                armor = Mathf.Max(0, armor - 1);
                PlayerWeapon.instance.UpdateArmor(armor);
            }
            for (int i = 0; i < ListEnemy.Count; i++)
            {
                // Multiplying by deltaTime makes damage a rate per second: damage 10 held for 0.5
                // seconds deals 5.
                ListEnemy[i].GetComponent<CharacterData>().GetDamage(damage * Time.deltaTime);
                if(ListEnemy[i].GetComponent<CharacterData>().Health <= 0)
                {
                    // Dead enemies are removed and i is stepped back, so the item that moves into
                    // slot i is not skipped.
                    ListEnemy.RemoveAt(i);
                    i--;
                }
            }
        }
	}
    public override void Attack()
    {
        
    }
}
