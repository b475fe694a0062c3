using UnityEngine;

/// <summary>
/// The menu's money, saved under "money" and shown on its label; the shop spends it.
/// </summary>
public class Mapcontroller : MonoBehaviour {
	public const int START_MONEY = 1000;
	public static Mapcontroller instance;
	public UILabel moneyTxt;

	public int Money {
		get { return PlayerPrefs.GetInt("money", START_MONEY); }
		set {
			PlayerPrefs.SetInt("money", value);
			moneyTxt.text = value.ToString();
		}
	}

	void Awake () {
		instance = this;
	}

	void Start () {
		moneyTxt.text = Money.ToString();
	}
}
