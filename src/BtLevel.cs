/*
 * Level-select button. It is unlocked when the saved "map" progress, default 1, is at least its
 * index. Clicking an unlocked button stores the index and loads scene "map" plus the index at
 * normal speed.
 */
using UnityEngine;

public class BtLevel : MonoBehaviour {
	
	public int index;
	public GameObject unlockView;
	public Sprite lockSpr;
	bool isLock;

	// Use this for initialization
	void Start () {
		// For example, progress 3 unlocks indexes 1 to 3 and locks 4 and above.
		isLock = PlayerPrefs.GetInt ("map", 1) < index;
		unlockView.SetActive (!isLock);

		if (isLock) {
			GetComponent<UI2DSprite>().sprite2D = lockSpr;
			// A disabled collider means a locked button cannot be clicked.
			GetComponent<Collider>().enabled = false;
		}
	}

	public void OnClickBt()
	{
		if (!isLock) {
			GameManager.mapIndex = index;
			Application.LoadLevel ("map" + index);

			Time.timeScale = 1;
		}
	}
}
