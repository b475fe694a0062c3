// Stand-in for the Unity engine's player loop and its small services (Time, Input, PlayerPrefs,
// Application). Engine is the host side, not Unity API: it registers scene builders, runs one frame
// of a given length and presses and releases keys.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// Unity's smoothDeltaTime is a smoothed average over recent frames; in this stub RunFrame sets
	/// it equal to the scaled deltaTime of the current frame.
	/// </summary>
	public static class Engine
	{
		internal class Invocation
		{
			internal MonoBehaviour owner;
			internal string method;
			internal float due, rate;
		}

		internal static List<GameObject> objects = new List<GameObject>();
		internal static List<Invocation> invokes = new List<Invocation>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static bool loading;
		static int frameCount;
		static bool inFrame;
		static string pendingScene;
		static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		public static void RegisterScene(string name, Action build) { scenes[name] = build; }

		public static void Press(KeyCode key) { Input.Press(key); }

		public static void Release(KeyCode key) { Input.held.Remove(key); }

		public static void RunFrame(float seconds)
		{
			frameCount++;
			Time.deltaTime = Time.smoothDeltaTime = seconds * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.BeginFrame();
			inFrame = true;
			foreach (Behaviour b in Behaviours())
			{
				if (!b.started && Live(b))
				{
					b.started = true;
					Call(b, "Start", null);
				}
			}
			// 2D physics steps once per frame with the frame's deltaTime. Unity instead steps 2D
			// physics on a fixed timestep alongside FixedUpdate.
			Physics2D.Step(Time.deltaTime);
			Send("Update");
			foreach (Coroutine co in coroutines.ToArray())
			{
				if (coroutines.Contains(co) && co.frame < frameCount && Time.time >= co.resumeAt) Step(co);
			}
			foreach (Invocation i in invokes.ToArray())
			{
				if (i.owner.destroyed) invokes.Remove(i);
				else if (invokes.Contains(i) && i.due <= Time.time)
				{
					if (i.rate < 0) invokes.Remove(i);
					else i.due += i.rate;
					Call(i.owner, i.method, null);
				}
			}
			foreach (Animator a in Object.FindObjectsOfType<Animator>()) a.Tick(Time.deltaTime);
			Send("LateUpdate");
			Camera main = Camera.main;
			foreach (SpriteRenderer r in Object.FindObjectsOfType<SpriteRenderer>()) r.CheckVisible(main);
			inFrame = false;
			if (pendingScene != null) Load(pendingScene);
		}

		internal static void LoadLevel(string name)
		{
			if (inFrame) pendingScene = name;
			else Load(name);
		}

		static void Load(string name)
		{
			pendingScene = null;
			foreach (GameObject go in objects.ToArray()) Destroy(go);
			invokes.Clear();
			coroutines.Clear();
			Physics2D.contacts.Clear();
			Action build;
			if (!scenes.TryGetValue(name, out build))
			{
				Console.Error.WriteLine("Scene '" + name + "' is not registered");
				return;
			}
			Application.loadedLevelName = name;
			loading = true;
			try { build(); }
			finally { loading = false; }
			foreach (GameObject go in objects.ToArray())
			{
				if (go.transform.parent == null && go.active) ChangeActive(go, true);
			}
		}

		static IEnumerable<Behaviour> Behaviours()
		{
			foreach (GameObject go in objects.ToArray())
				foreach (Component c in go.components.ToArray())
					if (c is Behaviour) yield return (Behaviour)c;
		}

		static bool Live(Behaviour b)
		{
			return !b.destroyed && b.awoken && b.isEnabled && b.gameObject.activeInHierarchy;
		}

		static void Send(string message)
		{
			foreach (Behaviour b in Behaviours()) if (b.started && Live(b)) Call(b, message, null);
		}

		internal static void Activate(GameObject go)
		{
			if (go.activeInHierarchy) ChangeActive(go, true);
		}

		/// <summary>Awake and OnEnable, or OnDisable, down the hierarchy; deactivation stops coroutines.</summary>
		internal static void ChangeActive(GameObject go, bool on)
		{
			if (loading) return;
			foreach (Component c in go.components.ToArray()) Enable(c, on);
			if (!on) coroutines.RemoveAll(co => co.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray())
				if (child.gameObject.active) ChangeActive(child.gameObject, on);
		}

		internal static void Enable(Component c, bool on)
		{
			Behaviour b = c as Behaviour;
			if (b == null) return;
			if (on && !b.awoken)
			{
				b.awoken = true;
				Call(b, "Awake", null);
			}
			if (b.isEnabled && b.awoken) Call(b, on ? "OnEnable" : "OnDisable", null);
		}

		internal static void Destroy(GameObject go)
		{
			go.destroyed = true;
			foreach (Component c in go.components) c.destroyed = true;
			objects.Remove(go);
			coroutines.RemoveAll(co => co.owner.gameObject == go);
			foreach (Transform child in go.transform.children.ToArray()) Destroy(child.gameObject);
			go.transform.SetParentRaw(null);
		}

		internal static void Step(Coroutine co)
		{
			coroutines.Remove(co);
			try
			{
				if (!co.routine.MoveNext()) return;
			}
			catch (Exception e)
			{
				Console.Error.WriteLine(e);
				return;
			}
			WaitForSeconds wait = co.routine.Current as WaitForSeconds;
			co.resumeAt = Time.time + (wait != null ? wait.seconds : 0);
			co.frame = frameCount;
			coroutines.Add(co);
		}

		/// <summary>
		/// Calls a message: the first method of that name found on the class or, walking up, its base
		/// classes, whatever its access. An exception is printed and the frame goes on.
		/// </summary>
		internal static void Call(Component c, string name, object arg)
		{
			MethodInfo m = Find(c.GetType(), name);
			if (m == null) return;
			try
			{
				object result = m.Invoke(c, m.GetParameters().Length == 1 ? new[] { arg } : null);
				if (result is IEnumerator && c is MonoBehaviour) ((MonoBehaviour)c).StartCoroutine((IEnumerator)result);
			}
			catch (TargetInvocationException e)
			{
				Console.Error.WriteLine(e.InnerException);
			}
		}

		static MethodInfo Find(Type type, string name)
		{
			MethodInfo found;
			if (methods.TryGetValue((type, name), out found)) return found;
			for (Type t = type; t != null && found == null; t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name == name && m.GetParameters().Length <= 1)
					{
						found = m;
						break;
					}
				}
			}
			methods[(type, name)] = found;
			return found;
		}
	}

	public static class Time
	{
		public static float deltaTime, smoothDeltaTime, time;
		public static float timeScale = 1;
	}

	public enum KeyCode
	{
		None, Space, LeftArrow, RightArrow, UpArrow, DownArrow, X, Alpha1, Alpha2, Alpha3
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new HashSet<KeyCode>();
		static HashSet<KeyCode> pressed = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

		internal static void Press(KeyCode key)
		{
			if (held.Add(key)) pressed.Add(key);
		}

		internal static void BeginFrame()
		{
			down = pressed;
			pressed = new HashSet<KeyCode>();
		}

		public static bool GetKey(KeyCode key) { return held.Contains(key); }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
	}

	/// <summary>Kept in memory for the life of the process.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int>();
		public static int GetInt(string key, int defaultValue = 0)
		{
			int value;
			return ints.TryGetValue(key, out value) ? value : defaultValue;
		}
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		/// <summary>Called in a frame, the scene changes once the frame ends.</summary>
		public static void LoadLevel(string name) { Engine.LoadLevel(name); }
	}
}
