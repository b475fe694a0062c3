/*
 * Shows the view while the toggle is on and hides it otherwise.
 */
using UnityEngine;

public class ButtonTab : MonoBehaviour {
	public UIToggle toggle;
	public GameObject view;

	public void OnChange()
	{
		if(toggle.value)
		{
			view.SetActive(true);
		}else
		{
			view.SetActive(false);
		}
	}

}
