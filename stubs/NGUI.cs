// Stand-in for the NGUI add-on's widgets (UIWidget, UILabel, UISprite, UI2DSprite, UIButton, UIToggle,
// TweenAlpha, NGUITools.AddChild): the state the game's scripts set and read, with nothing drawn.
using System;
using UnityEngine;

public class UIWidget : MonoBehaviour
{
	public Color color = Color.white;
	public float alpha = 1;
	public int width;
}

public class UILabel : UIWidget
{
	public string text = "";
}

public class UISprite : UIWidget
{
}

public class UI2DSprite : UIWidget
{
	public Sprite sprite2D;
}

public class UIButton : MonoBehaviour
{
	public Action onClick;
}

/// <summary>Toggles of one group other than 0 are exclusive: turning one on turns the others off.</summary>
public class UIToggle : MonoBehaviour
{
	public int group;
	public Action onChange;
	bool state;

	public bool value
	{
		get { return state; }
		set
		{
			if (state == value) return;
			state = value;
			if (value && group != 0)
				foreach (UIToggle other in FindObjectsOfType<UIToggle>())
					if (other != this && other.group == group) other.value = false;
			if (onChange != null) onChange();
		}
	}
}

/// <summary>Fades the widget on its object from one alpha to another, then calls onFinished.</summary>
public class TweenAlpha : MonoBehaviour
{
	public float from = 1, to = 0, duration = 1;
	public Action onFinished;
	float factor;

	public void PlayForward()
	{
		factor = 0;
		enabled = true;
	}

	void Update()
	{
		factor = Mathf.Min(1f, factor + Time.deltaTime / duration);
		GetComponent<UIWidget>().alpha = from + (to - from) * factor;
		if (factor >= 1)
		{
			enabled = false;
			if (onFinished != null) onFinished();
		}
	}
}

public static class NGUITools
{
	public static GameObject AddChild(GameObject parent, GameObject prefab)
	{
		GameObject go = UnityEngine.Object.Instantiate(prefab);
		Transform t = go.transform;
		t.parent = parent.transform;
		t.localPosition = Vector3.zero;
		t.localRotation = Quaternion.identity;
		t.localScale = Vector3.one;
		go.layer = parent.layer;
		return go;
	}
}
