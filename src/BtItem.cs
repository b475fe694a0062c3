/*
 * Shop entry for one weapon, tied to an equip slot by itemIndex. Ownership is saved in PlayerPrefs
 * under the weapon type's name, and the equipped weapon under "slot1" to "slot3". The machine gun,
 * knife and sting gun count as owned from the start and are the slot defaults. The static
 * ItemDetail.equippedItem array holds the button equipped in each slot, so Equip can unequip the
 * previous one.
 */
using UnityEngine;

public class BtItem : MonoBehaviour 
{
	public PlayerWeapon.TYPE type;
	public int itemIndex;
	public GameObject enquippedIcon;
	public UILabel state;
	public UI2DSprite icon;
	public int price;

	private bool isBought;
	private bool isEnquipped;

	public bool IsBought {
		get { return isBought;}
	}

	public bool IsEnquipped {
		get { return isEnquipped; }
		set { isEnquipped = value; }
	}

	public void OnClickBt()
	{
		ItemDetail.instance.Init (this);
	}
	// Use this for initialization
	void Start () {
		// The key is the enum name, and a stored value of 1 means bought.
		isBought = PlayerPrefs.GetInt (type.ToString(), 0) == 1;
		if(type == PlayerWeapon.TYPE.MACHINE_GUN || type == PlayerWeapon.TYPE.KNIFE || type == PlayerWeapon.TYPE.STING_GUN) isBought = true;

		var itemEquipped = new int[]{PlayerPrefs.GetInt("slot1",(int)PlayerWeapon.TYPE.MACHINE_GUN),
			PlayerPrefs.GetInt("slot2",(int)PlayerWeapon.TYPE.KNIFE),PlayerPrefs.GetInt("slot3",(int)PlayerWeapon.TYPE.STING_GUN)};
		if (isBought) {
			// itemIndex must be 0 to 2 to index the three slots.
			if (type == (PlayerWeapon.TYPE)itemEquipped[itemIndex]) {
				isEnquipped = true;
				state.text = "EQUIPPED";
				enquippedIcon.SetActive(true);
				ItemDetail.equippedItem[itemIndex] = this;
			}else{
				isEnquipped = false;
				state.text = "EQUIP";
				enquippedIcon.SetActive(false);
			}
		}else{
			isEnquipped = false;
			state.text = price.ToString();
			enquippedIcon.SetActive(false);
		}
	}

	public bool Buy()
	{
		// Spends Mapcontroller money, and money exactly equal to price is enough. Buying does not
		// equip the item.
		if (Mapcontroller.instance.Money >= price) {
			Mapcontroller.instance.Money -= price;
			PlayerPrefs.SetInt (type.ToString (), 1);
			isBought = true;
			state.text = "EQUIP";
			enquippedIcon.SetActive (false);
			return true;
		}
		return false;
	}

	public void Equip()
	{
		// Does nothing for an unbought item.
		if (isBought) {
			isEnquipped = true;
			state.text = "EQUIPPED";
			enquippedIcon.SetActive (true);
			if (ItemDetail.equippedItem [itemIndex] != null)
				ItemDetail.equippedItem [itemIndex].UnEquip ();
			ItemDetail.equippedItem [itemIndex] = this;
			// The slot keys are 1-based: itemIndex 0 writes "slot1".
			PlayerPrefs.SetInt("slot" + (itemIndex + 1), (int)type);
		}
	}

	public void UnEquip()
	{
		isEnquipped = false;
		state.text = "EQUIP";
		enquippedIcon.SetActive (false);
	}
}
