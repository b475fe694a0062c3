using UnityEngine;

public class AutoScale : MonoBehaviour {
	public float size;
	public UISprite spr;
	public bool autoHide;
	// Use this for initialization
	void OnEnable () {
		// Each enable restarts the banner at width 100.
		spr.width = 100;
	}
	
	// Update is called once per frame
	void Update () {
		if(spr.width < size){
			// Grows 15 per frame, capped at 733. Example: from 100 to size 400 takes 20 frames.
			// After that it fades once if autoHide is set.
			spr.width = Mathf.Min(733,spr.width + 15);
		}else if(autoHide)
		{
			GetComponent<TweenAlpha>().PlayForward();
			autoHide = false;
		}
	}

	public void Deactive()
	{
		gameObject.SetActive(false);
	}
}
