// Stand-in for UnityEngine's 2D physics (Rigidbody2D, Collider2D, Physics2D) and the 3D Collider that
// NGUI buttons carry: bodies move by their velocity and fall by gravity, circle colliders send trigger
// messages when they start or stop overlapping. Not Unity's physics engine.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1;
	}

	public class Collider2D : Component
	{
		public float radius = 0.5f;
		public bool isTrigger = true;
		public bool enabled = true;
	}

	/// <summary>The collider that makes an NGUI widget clickable.</summary>
	public class Collider : Component
	{
		public bool enabled = true;
	}

	public static class Physics2D
	{
		static bool[,] ignored = new bool[32, 32];
		internal static HashSet<(Collider2D, Collider2D)> contacts = new HashSet<(Collider2D, Collider2D)>();

		public static void IgnoreLayerCollision(int layer1, int layer2, bool ignore = true)
		{
			ignored[layer1, layer2] = ignored[layer2, layer1] = ignore;
		}

		internal static void Step(float dt)
		{
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
			{
				body.velocity.y -= 9.81f * body.gravityScale * dt;
				body.transform.position += (Vector3)body.velocity * dt;
			}
			var list = new List<Collider2D>();
			foreach (Collider2D c in Object.FindObjectsOfType<Collider2D>()) if (c.enabled) list.Add(c);
			list.Sort((a, b) => (a.transform.position.x - a.radius).CompareTo(b.transform.position.x - b.radius));
			var now = new HashSet<(Collider2D, Collider2D)>();
			var positions = list.ConvertAll(c => c.transform.position);
			for (int i = 0; i < list.Count; i++)
			{
				for (int j = i + 1; j < list.Count && positions[j].x - list[j].radius <= positions[i].x + list[i].radius; j++)
				{
					Collider2D a = list[i], b = list[j];
					if (!(a.isTrigger || b.isTrigger) || ignored[a.gameObject.layer, b.gameObject.layer]) continue;
					float r = a.radius + b.radius, dx = positions[i].x - positions[j].x, dy = positions[i].y - positions[j].y;
					if (dx * dx + dy * dy < r * r) now.Add(a.id < b.id ? (a, b) : (b, a));
				}
			}
			var old = contacts;
			contacts = now;
			foreach (var pair in old)
				if (!now.Contains(pair)) Tell(pair, "OnTriggerExit2D");
			foreach (var pair in now)
				if (!old.Contains(pair)) Tell(pair, "OnTriggerEnter2D");
		}

		// A pair whose layers were set apart or whose collider was turned off meanwhile is passed over.
		static void Tell((Collider2D, Collider2D) pair, string message)
		{
			Collider2D a = pair.Item1, b = pair.Item2;
			if (message == "OnTriggerEnter2D" && (!a.enabled || !b.enabled || ignored[a.gameObject.layer, b.gameObject.layer]
				|| !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy)) return;
			a.gameObject.SendMessage(message, b);
			b.gameObject.SendMessage(message, a);
		}
	}
}
