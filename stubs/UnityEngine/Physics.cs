// Stand-in for Unity's physics, plain: colliders are axis-aligned boxes in world space, a non-kinematic
// Rigidbody moves by its velocity (frozen axes held), overlapping pairs get the trigger and collision
// messages each fixed step, and Raycast returns the nearest box hit.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody rb = t.GetComponent<Rigidbody>();
					if (rb != null) return rb;
				}
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		public override Bounds bounds
		{
			get
			{
				// Scales by lossyScale but ignores rotation, so a rotated box keeps its unrotated
				// extents, whereas Unity's bounds enclose the rotated box.
				Vector3 s = Vector3.Scale(size, transform.lossyScale);
				return new Bounds(transform.TransformPoint(center), new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)));
			}
		}
	}

	public class Collider2D : Component
	{
		public bool enabled = true;
		public bool isTrigger;
		public Vector2 offset;
		public Vector2 size = new Vector2(1, 1);
		internal Bounds Box()
		{
			Vector3 s = Vector3.Scale(size, transform.lossyScale);
			Vector3 c = transform.TransformPoint(offset);
			return new Bounds(new Vector3(c.x, c.y, 0), new Vector3(Math.Abs(s.x), Math.Abs(s.y), 1));
		}
	}

	public class BoxCollider2D : Collider2D { }

	[Flags]
	public enum RigidbodyConstraints
	{
		None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8,
		FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64,
		FreezePosition = 14, FreezeRotation = 112, FreezeAll = 126
	}

	public enum ForceMode { Impulse }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
		public float mass = 1f, drag, angularDrag = 0.05f;
		public RigidbodyConstraints constraints;

		// An impulse, the one mode the game uses.
		public void AddForce(Vector3 force, ForceMode mode) { velocity += force / mass; }
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public Collider collider;
		public Transform transform { get { return collider != null ? collider.transform : null; } }
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject
		{
			get { Rigidbody rb = collider.attachedRigidbody; return rb != null ? rb.gameObject : collider.gameObject; }
		}
	}

	public static class Physics
	{
		static HashSet<(Component, Component)> touching = new HashSet<(Component, Component)>();

		internal static void Step(float dt)
		{
			foreach (Rigidbody rb in Engine.Live<Rigidbody>())
			{
				if (rb.isKinematic || rb.velocity == Vector3.zero) continue;
				// Moves by velocity alone, with no gravity, drag or push-apart on contact, whereas
				// Unity's bodies fall under gravity and are stopped by solid colliders.
				Vector3 d = rb.velocity * dt;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionX) != 0) d.x = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionY) != 0) d.y = 0;
				if ((rb.constraints & RigidbodyConstraints.FreezePositionZ) != 0) d.z = 0;
				rb.transform.position += d;
			}
			Contacts();
		}

		static void Contacts()
		{
			List<Collider> all = new List<Collider>();
			foreach (Collider c in Engine.Live<Collider>())
				if (c.enabled) all.Add(c);
			Bounds[] boxes = new Bounds[all.Count];
			Rigidbody[] bodies = new Rigidbody[all.Count];
			for (int i = 0; i < all.Count; i++)
			{
				boxes[i] = all[i].bounds;
				bodies[i] = all[i].attachedRigidbody;
			}
			HashSet<(Component, Component)> now = new HashSet<(Component, Component)>();
			List<(Collider, Collider, bool)> events = new List<(Collider, Collider, bool)>();
			for (int i = 0; i < all.Count; i++)
			{
				for (int j = i + 1; j < all.Count; j++)
				{
					if (bodies[i] == null && bodies[j] == null) continue;
					if (bodies[i] == bodies[j] || !boxes[i].Intersects(boxes[j])) continue;
					bool trigger = all[i].isTrigger || all[j].isTrigger;
					if (!trigger && !Dynamic(bodies[i]) && !Dynamic(bodies[j])) continue;
					var pair = (all[i], all[j]);
					now.Add(pair);
					events.Add((all[i], all[j], trigger));
				}
			}
			List<Collider2D> flat = new List<Collider2D>();
			foreach (Collider2D c in Engine.Live<Collider2D>())
				if (c.enabled) flat.Add(c);
			for (int i = 0; i < flat.Count; i++)
				for (int j = i + 1; j < flat.Count; j++)
					if ((flat[i].isTrigger || flat[j].isTrigger) && flat[i].Box().Intersects(flat[j].Box()))
					{
						var pair = ((Component)flat[i], (Component)flat[j]);
						now.Add(pair);
						if (!touching.Contains(pair))
						{
							Engine.Message(flat[i].gameObject, "OnTriggerEnter2D", flat[j]);
							Engine.Message(flat[j].gameObject, "OnTriggerEnter2D", flat[i]);
						}
					}
			foreach (var e in events)
			{
				bool stay = touching.Contains((e.Item1, e.Item2));
				if (e.Item3) Trigger(e.Item1, e.Item2, stay ? "OnTriggerStay" : "OnTriggerEnter");
				else if (!stay)
				{
					Send(e.Item1, "OnCollisionEnter", new Collision { collider = e.Item2 });
					Send(e.Item2, "OnCollisionEnter", new Collision { collider = e.Item1 });
				}
			}
			foreach (var pair in touching)
			{
				Collider a = pair.Item1 as Collider, b = pair.Item2 as Collider;
				if (now.Contains(pair) || a == null || b == null || !a || !b) continue;
				if ((a.isTrigger || b.isTrigger) && a.gameObject.activeInHierarchy && b.gameObject.activeInHierarchy)
					Trigger(a, b, "OnTriggerExit");
			}
			touching = now;
		}

		static bool Dynamic(Rigidbody rb) { return rb != null && !rb.isKinematic; }

		static void Trigger(Collider a, Collider b, string message)
		{
			Send(a, message, b);
			Send(b, message, a);
		}

		// The message goes to the collider's object and, when the body is on a parent, to the body's too.
		static void Send(Collider to, string message, object arg)
		{
			Engine.Message(to.gameObject, message, arg);
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != to.gameObject) Engine.Message(rb.gameObject, message, arg);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			// Defaults to every layer, whereas Unity's default mask leaves out the Ignore Raycast
			// layer.
			return Raycast(ray, out hitInfo, maxDistance, ~0);
		}

		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float best = maxDistance;
			bool found = false;
			foreach (Collider c in Engine.Live<Collider>())
			{
				if (!c.enabled || (layerMask & (1 << c.gameObject.layer)) == 0) continue;
				float d;
				if (Hit(ray, c.bounds, out d) && d <= best)
				{
					best = d;
					found = true;
					hitInfo = new RaycastHit { collider = c, point = ray.GetPoint(d) };
				}
			}
			return found;
		}

		// Slab test; a ray that starts inside a box does not hit it, as in Unity.
		static bool Hit(Ray ray, Bounds b, out float distance)
		{
			distance = 0;
			Vector3 o = ray.origin, dir = ray.direction, lo = b.min, hi = b.max;
			float tmin = float.NegativeInfinity, tmax = float.PositiveInfinity;
			float[] os = { o.x, o.y, o.z }, ds = { dir.x, dir.y, dir.z }, los = { lo.x, lo.y, lo.z }, his = { hi.x, hi.y, hi.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(ds[i]) < 1e-8f)
				{
					if (os[i] < los[i] || os[i] > his[i]) return false;
					continue;
				}
				float t1 = (los[i] - os[i]) / ds[i], t2 = (his[i] - os[i]) / ds[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			if (tmax < tmin || tmin < 0) return false;
			distance = tmin;
			return true;
		}
	}
}
