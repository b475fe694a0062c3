/*
 * Shop panel for one selected BtItem. Init copies the item's icon onto the panel, fills the labels
 * with fixed text for its weapon type, and sets the single button to Buy or Equip or hides it.
 * OnButtonClick then buys or equips the selected item. The static equippedItem array of three
 * slots is created again on every Awake.
 */
using UnityEngine;

public class ItemDetail : MonoBehaviour {
    public static ItemDetail instance;
    public UILabel name;
    public UILabel detail;
    public UILabel damage;
    public UILabel ammo;
    public UILabel rate;
    public UIButton button;
    public UILabel buttonTxt;
    GameObject spr;
    BtItem selected;
    public static BtItem[] equippedItem;
    void Awake()
    {
        instance = this;
        equippedItem = new BtItem[3];
    }
    public void Init(BtItem item)
    {
        selected = item;
        // The previous icon copy is destroyed, so only one stays on the panel.
        if (spr != null)
            Destroy(spr);
        spr = NGUITools.AddChild(gameObject, item.icon.gameObject);
        // The icon sits 192 units left of the panel's origin.
        spr.transform.localPosition = Vector3.right * -192f;
        // Every case sets all five labels; a type with no case leaves the previous item's text in
        // place.
        switch (item.type)
        {
            case PlayerWeapon.TYPE.PISTOL:
                name.text = "Pistol";
                detail.text = "Your base gun";
                damage.text = "1";
                // These stats are display text only; nothing here reads them back as numbers.
                ammo.text = "∞";
                rate.text = "0.3";
                break;
            case PlayerWeapon.TYPE.GOLD_PISTOL:
                name.text = "Gold Pistol";
                detail.text = "It may be small, but it damge big";
                damage.text = "1.5";
                ammo.text = "∞";
                rate.text = "0.3";
                break;
            case PlayerWeapon.TYPE.ALXW30:
                name.text = "Laser Pistol";
                detail.text = "It may be small, but it damge big";
                damage.text = "2";
                ammo.text = "∞";
                rate.text = "0.3";
                break;
            case PlayerWeapon.TYPE.KNIFE:
                name.text = "Knife";
                detail.text = "Your base knife";
                damage.text = "2";
                ammo.text = "∞";
                rate.text = "0.3";
                break;
            case PlayerWeapon.TYPE.NINJA_STAR:
                name.text = "Machete";
                detail.text = "It may be small, but it damge big";
                damage.text = "5";
                ammo.text = "∞";
                rate.text = "0.3";
                break;
            case PlayerWeapon.TYPE.SWORD:
                name.text = "Sword";
                detail.text = "It may be small, but it damge big";
                damage.text = "10";
                ammo.text = "∞";
                rate.text = "0.3";
                break;
            case PlayerWeapon.TYPE.STING_GUN:
                name.text = "Sting Gun";
                detail.text = "Slow and steady wins the race";
                damage.text = "2";
                ammo.text = "250";
                rate.text = "0.2";
                break;
            case PlayerWeapon.TYPE.FLAME_THROWER:
                name.text = "Flame Thrower";
                detail.text = "Burm everything";
                damage.text = "10";
                ammo.text = "80";
                rate.text = "0.1";
                break;
            case PlayerWeapon.TYPE.C25_MARRUGO:
                name.text = "C25 Marrugo";
                detail.text = "Burm everything";
                damage.text = "100";
                ammo.text = "80";
                rate.text = "0.5";
                break;
        }
        // Shown again first because an earlier selection may have hidden it.
        button.gameObject.SetActive(true);
        // Buy is checked before Equip, so an item not yet bought shows Buy whatever its equipped
        // flag says; an item both bought and equipped hides the button.
        if(!item.IsBought)
        {
            buttonTxt.text = "Buy";
        }
        else if(!item.IsEnquipped)
        {
            buttonTxt.text = "Equip";
        }
        else
        {
            button.gameObject.SetActive(false);
        }
    }

    public void OnButtonClick()
    {
        // After Buy the button is left as it is, while after Equip it is hidden, matching what
        // Init shows for an equipped item; a click on a bought and equipped item does nothing.
        if (!(selected.IsBought))
        {
            selected.Buy();
        }
        else if (!(selected.IsEnquipped))
        {
            selected.Equip();
            button.gameObject.SetActive(false);
        }
    }
}
