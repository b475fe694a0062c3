/*
 * Shop button for ally reinforcements. The icon turns black and buying is refused while money is
 * below cost. A successful purchase waits the given delay, then spawns the allies at every
 * GameManager ally point.
 */
using UnityEngine;
using System.Collections;

public class AllyButton : MonoBehaviour 
{
	public UILabel totalTxt;
	public UILabel costTxt;
	public UI2DSprite icon;
	public string prefabName;
	public int cost;
	public int total;

	private bool canBuy;
	// Use this for initialization
	void Start () {
		totalTxt.text = "x" + total.ToString();
		costTxt.text = "$" + cost.ToString();
		DoUpdate();
	}


	public void Active()
	{
		icon.color = Color.white;
		canBuy = true;
	}

	public void Deactive()
	{
		icon.color = Color.black;
		canBuy = false;
	}

	public void DoUpdate()
	{
		// Affordability is checked only when DoUpdate is called. Money exactly equal to cost
		// counts as affordable.
		if(cost <= PlayerController.instance.Money) Active();
		else Deactive();
	}

	IEnumerator OnBought(float delay)
	{
		yield return new WaitForSeconds(delay);
		// For example, total 2 with 3 ally points spawns 3 allies, waits 5 s, spawns 3 more, then
		// waits 5 s again.
		for(int i = 0; i < total;i++)
		{
			for(int k =0; k < GameManager.instance.allyPoint.Length;k++)
			{
				Transform anAlly = PathologicalGames.PoolManager.Pools["Enemy"].Spawn(prefabName, GameManager.instance.allyPoint[k].position, Quaternion.identity);
				anAlly.GetComponent<CharacterData>().Init();
			}
			yield return new WaitForSeconds(5f);
		}
	}

	public int Bought(float delay)
	{
		if(canBuy)
		{
			StartCoroutine(OnBought(delay));
			// Returns the price, or 0 when unaffordable. No money is subtracted here.
			return cost;
		}
		return 0;
	}
}
