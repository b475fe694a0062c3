using UnityEngine;

/// <summary>
/// The player's soldier: walks with the arrow keys, fires the active weapon while the fire key is
/// held, picks up loot and ends the game when it dies. Also keeps the money shared with the shop.
/// </summary>
public class PlayerController : CharacterData {
	public static PlayerController instance;
	public UILabel moneyTxt;
	public float speed;
	public Weapon ActiveWeapon;

	public bool IsFiring {
		get { return Input.GetKey(KeyCode.X); }
	}

	/// <summary>
	/// Saved under "money", the same money Mapcontroller spends in the shop.
	/// </summary>
	public int Money {
		get { return PlayerPrefs.GetInt("money", Mapcontroller.START_MONEY); }
		set {
			PlayerPrefs.SetInt("money", value);
			moneyTxt.text = value.ToString();
			GameManager.instance.UpdateAllyBt();
		}
	}

	void Awake () {
		instance = this;
		Init();
	}

	void Start () {
		moneyTxt.text = Money.ToString();
	}

	void Update () {
		float dir = 0;
		if (Input.GetKey(KeyCode.LeftArrow)) dir -= 1;
		if (Input.GetKey(KeyCode.RightArrow)) dir += 1;
		if (dir != 0) {
			transform.position += Vector3.right * dir * speed * Time.deltaTime;
			// Facing left turns the player and its weapons 180 degrees about Y.
			transform.localEulerAngles = new Vector3(0, dir < 0 ? 180 : 0, 0);
		}
		if (IsFiring && ActiveWeapon != null) ActiveWeapon.Fire();
	}

	void OnTriggerEnter2D (Collider2D coll) {
		Item item = coll.GetComponent<Item>();
		if (item == null) return;
		if (item.type == Item.TYPE.HEALTH) {
			Health = healthMax;
		} else {
			foreach (Weapon weapon in GetComponentsInChildren<Weapon>(true)) weapon.Reload();
		}
		item.Deactive();
	}

	public override void OnDeath () {
		base.OnDeath();
		GameManager.instance.GameOver();
	}
}
