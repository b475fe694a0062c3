using UnityEngine;

/// <summary>
/// Holds the three weapons equipped in the shop ("slot1".."slot3") and switches between them with
/// the 1, 2 and 3 keys. Each weapon is a child object named by its type.
/// </summary>
public class PlayerWeapon : MonoBehaviour {
	/// <summary>
	/// Saved by value in the shop's slots, so each keeps its value; KNIFE, STING_GUN and MACHINE_GUN
	/// are the shop's defaults.
	/// </summary>
	public enum TYPE {
		KNIFE = 0,
		PISTOL = 1,
		STING_GUN = 2,
		GOLD_PISTOL = 3,
		ALXW30 = 4,
		NINJA_STAR = 5,
		SWORD = 6,
		FLAME_THROWER = 7,
		C25_MARRUGO = 8,
		MACHINE_GUN = 21
	}

	public static PlayerWeapon instance;
	public UILabel armorTxt;
	Weapon[] slots;

	void Awake () {
		instance = this;
	}

	void Start () {
		var equipped = new int[]{PlayerPrefs.GetInt("slot1",(int)TYPE.MACHINE_GUN),PlayerPrefs.GetInt("slot2",(int)TYPE.KNIFE),
			PlayerPrefs.GetInt("slot3",(int)TYPE.STING_GUN)};
		slots = new Weapon[equipped.Length];
		for (int i = 0; i < equipped.Length; i++) {
			slots[i] = transform.Find(((TYPE)equipped[i]).ToString()).GetComponent<Weapon>();
		}
		SwitchSlot(0);
	}

	void Update () {
		if (Input.GetKeyDown(KeyCode.Alpha1)) SwitchSlot(0);
		if (Input.GetKeyDown(KeyCode.Alpha2)) SwitchSlot(1);
		if (Input.GetKeyDown(KeyCode.Alpha3)) SwitchSlot(2);
	}

	void SwitchSlot (int slot) {
		foreach (Weapon weapon in GetComponentsInChildren<Weapon>(true)) {
			weapon.gameObject.SetActive(weapon == slots[slot]);
		}
		PlayerController.instance.ActiveWeapon = slots[slot];
		UpdateArmor(slots[slot].armor);
	}

	/// <summary>
	/// Shows the ammo left; -1, unlimited, shows as ∞.
	/// </summary>
	public void UpdateArmor (int armor) {
		armorTxt.text = armor == -1 ? "∞" : armor.ToString();
	}
}
