/*
 * Base weapon that runs a subclass's Attack only when ammo allows and the fire-rate timer has
 * elapsed. Reload refills ammo and reports it to PlayerWeapon.
 */
using UnityEngine;

public class Weapon : MonoBehaviour {

	public int armor;
	public int armorMax;
	public float fireRate;
	public float timeCount;
	public float damage;
	public Transform shootPoint;

	protected Animator anim;
	public Sprite icon;
	// Use this for initialization
	void Start () {
		anim = GetComponent<Animator>();
		timeCount = fireRate;
		armor = armorMax;
	}

	public virtual void Fire(){
		// An armor of -1 counts as unlimited. Because Start sets timeCount to fireRate, the first
		// Fire with a positive frame time attacks at once.
		if(armor == -1 || armor > 0){
			timeCount += Time.deltaTime;
			if(timeCount > fireRate){
				Attack();
				timeCount -= fireRate;
				anim.Play("fire");
			}
			PlayerWeapon.instance.UpdateArmor(armor);
		}
	}

	public void Reload(){
		armor = armorMax;
		if(this == PlayerController.instance.ActiveWeapon ){
			PlayerWeapon.instance.UpdateArmor(armor);
		}
	}

	public virtual void Attack(){
		
	}
}
