// Stand-in for UnityEngine's cameras, sprites, animators and audio (Camera, SpriteRenderer, Sprite,
// Animator, AnimatorStateInfo, AudioSource, AudioClip). Nothing is drawn or heard: cameras map points
// and decide visibility, animators run timed states and their events, audio sources keep play state.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Sprite : Object
	{
	}

	public class AudioClip : Object
	{
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 1;
		public int pixelWidth = 960, pixelHeight = 640;

		/// <summary>The first active camera tagged MainCamera.</summary>
		public static Camera main
		{
			get
			{
				foreach (Camera c in FindObjectsOfType<Camera>()) if (c.tag == "MainCamera") return c;
				return null;
			}
		}

		float HalfWidth { get { return orthographicSize * pixelWidth / pixelHeight; } }

		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / HalfWidth + 1) / 2 * pixelWidth, ((p.y - c.y) / orthographicSize + 1) / 2 * pixelHeight, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / pixelWidth * 2 - 1) * HalfWidth, c.y + (p.y / pixelHeight * 2 - 1) * orthographicSize, c.z + p.z);
		}

		internal bool Sees(Vector3 p)
		{
			Vector3 s = WorldToScreenPoint(p);
			return s.x >= 0 && s.x <= pixelWidth && s.y >= 0 && s.y <= pixelHeight;
		}
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
		bool wasVisible;

		internal void CheckVisible(Camera cam)
		{
			bool visible = cam != null && cam.Sees(transform.position);
			if (wasVisible && !visible) gameObject.SendMessage("OnBecameInvisible");
			wasVisible = visible;
		}
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return state == name; }
	}

	/// <summary>
	/// Plays named states. The host gives each state a length, an optional next state and events: a
	/// method sent to the object at a time in the clip, with an optional float.
	/// </summary>
	public class Animator : Behaviour
	{
		class State
		{
			internal float length;
			internal string next;
			internal List<(float time, string function, float param)> events = new List<(float, string, float)>();
		}

		Dictionary<string, State> states = new Dictionary<string, State>();
		string current;
		float time;
		bool fresh;

		public void AddState(string name, float length, string next = null)
		{
			states[name] = new State { length = length, next = next };
		}

		public void AddEvent(string state, float time, string function, float param = 0)
		{
			states[state].events.Add((time, function, param));
		}

		public void Play(string stateName)
		{
			current = stateName;
			time = 0;
			fresh = true;
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { state = current };
		}

		internal void Tick(float dt)
		{
			State state;
			if (!enabled || current == null || !states.TryGetValue(current, out state)) return;
			string playing = current;
			float from = time;
			bool first = fresh;
			time += dt;
			fresh = false;
			foreach (var e in state.events)
			{
				if ((first ? e.time >= from : e.time > from) && e.time <= time && current == playing && gameObject.activeInHierarchy)
					gameObject.SendMessage(e.function, e.param);
			}
			if (current == playing && time >= state.length && state.next != null) Play(state.next);
		}
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}
}
