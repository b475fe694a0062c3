// Stand-in for the LeanTween add-on (LeanTween.color, LeanTween.cancel, LTDescr): tweens a
// SpriteRenderer's colour over scaled time from a runner object, as the add-on does.
using System;
using System.Collections.Generic;
using UnityEngine;

public class LTDescr
{
	public int id;
	internal GameObject target;
	internal Color from, to;
	internal float passed, duration;
	internal Action onComplete;

	public LTDescr setOnComplete(Action onComplete)
	{
		this.onComplete = onComplete;
		return this;
	}
}

public class LeanTween : MonoBehaviour
{
	static List<LTDescr> tweens = new List<LTDescr>();
	static LeanTween runner;
	static int lastId;

	public static LTDescr color(GameObject target, Color to, float time)
	{
		if (runner == null) runner = new GameObject("~LeanTween").AddComponent<LeanTween>();
		SpriteRenderer renderer = target.GetComponent<SpriteRenderer>();
		var tween = new LTDescr { id = ++lastId, target = target, from = renderer != null ? renderer.color : to, to = to, duration = time };
		tweens.Add(tween);
		return tween;
	}

	public static void cancel(int id)
	{
		tweens.RemoveAll(t => t.id == id);
	}

	void Update()
	{
		foreach (LTDescr tween in tweens.ToArray())
		{
			if (tween.target == null)
			{
				tweens.Remove(tween);
				continue;
			}
			tween.passed += Time.deltaTime;
			SpriteRenderer renderer = tween.target.GetComponent<SpriteRenderer>();
			if (renderer != null) renderer.color = Color.Lerp(tween.from, tween.to, tween.passed / tween.duration);
			if (tween.passed >= tween.duration && tweens.Remove(tween) && tween.onComplete != null) tween.onComplete();
		}
	}
}
