// Stand-in for the Unity engine: plain physics with axis-aligned boxes (colliders, Rigidbody, collisions, triggers, raycasts).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force = 0, Impulse = 1, VelocityChange = 2, Acceleration = 5 }

	public class Collider : Component
	{
		public bool enabled = true;
		public bool isTrigger;

		internal virtual Vector3 LocalCenter { get { return Vector3.zero; } }
		internal virtual Vector3 LocalSize { get { return Vector3.zero; } }

		// The axis-aligned box in the world: centre and size scaled by the transform, rotation not applied.
		public Bounds bounds
		{
			get
			{
				Vector3 s = transform.lossyScale;
				s = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z));
				return new Bounds(transform.position + Vector3.Scale(s, LocalCenter), Vector3.Scale(s, LocalSize));
			}
		}

		public Rigidbody attachedRigidbody { get { return go.GetComponentInParent<Rigidbody>(); } }
		internal bool Live { get { return enabled && !destroyed && go.activeInHierarchy && !go.dying && !go.IsAsset; } }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		internal override Vector3 LocalCenter { get { return center; } }
		internal override Vector3 LocalSize { get { return size; } }
	}

	public class SphereCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// The sphere collides, overlaps and is hit by rays as a box of side twice the radius,
		/// unlike Unity's round shape.
		/// </summary>
		internal override Vector3 LocalSize { get { return Vector3.one * (2 * radius); } }
	}

	public class CapsuleCollider : Collider
	{
		public Vector3 center;
		public float radius = 0.5f;
		public float height = 2;
		public int direction = 1;
		internal override Vector3 LocalCenter { get { return center; } }
		/// <summary>
		/// A capsule is treated as a box: twice the radius across, and the height (at least the
		/// diameter) along its direction axis, with no rounded ends as in Unity.
		/// </summary>
		internal override Vector3 LocalSize
		{
			get
			{
				Vector3 s = Vector3.one * (2 * radius);
				s[direction] = Math.Max(height, 2 * radius);
				return s;
			}
		}
	}

	public enum RigidbodyConstraints { None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezeRotation = 112, FreezePosition = 14, FreezeAll = 126 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public float drag;
		public bool useGravity = true;
		public bool isKinematic;
		public bool freezeRotation;
		public bool detectCollisions = true;
		public RigidbodyConstraints constraints;
		internal Vector3 pendingAcceleration, pendingVelocity;

		public void AddForce(Vector3 force) { AddForce(force, ForceMode.Force); }
		public void AddForce(Vector3 force, ForceMode mode)
		{
			switch (mode)
			{
				case ForceMode.Force: pendingAcceleration += force / mass; break;
				case ForceMode.Acceleration: pendingAcceleration += force; break;
				case ForceMode.Impulse: pendingVelocity += force / mass; break;
				case ForceMode.VelocityChange: pendingVelocity += force; break;
			}
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider thisCollider;
		public Collider otherCollider;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Vector3 relativeVelocity;
		public GameObject gameObject { get { return collider.gameObject; } }
		public Transform transform { get { return collider.transform; } }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
	}

	public static class Physics
	{
		public const int IgnoreRaycastLayer = 1 << 2;
		public const int DefaultRaycastLayers = ~IgnoreRaycastLayer;
		public static Vector3 gravity = new Vector3(0, -9.81f, 0);

		private static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		private static HashSet<(Collider, Collider)> inTrigger = new HashSet<(Collider, Collider)>();
		private const float eps = 1e-4f;

		internal static void Reset()
		{
			gravity = new Vector3(0, -9.81f, 0);
			touching.Clear();
			inTrigger.Clear();
		}

		private static List<Collider> LiveColliders()
		{
			List<Collider> l = new List<Collider>();
			foreach (GameObject g in World.LiveObjects())
				if (g.activeInHierarchy)
					foreach (Component c in g.components) if (c is Collider col && col.Live) l.Add(col);
			return l;
		}

		// One fixed step: move every dynamic body, stop it at solid faces, then report collisions and trigger entries.
		internal static void Step(float dt)
		{
			List<Collider> colliders = LiveColliders();
			Dictionary<Collider, Rigidbody> bodyOf = new Dictionary<Collider, Rigidbody>();
			foreach (Collider c in colliders) bodyOf[c] = c.attachedRigidbody;
			HashSet<(Collider, Collider)> nowTouching = new HashSet<(Collider, Collider)>();
			List<KeyValuePair<Collision, Collision>> enters = new List<KeyValuePair<Collision, Collision>>();

			foreach (GameObject g in World.LiveObjects())
			{
				if (!g.activeInHierarchy) continue;
				foreach (Component comp in g.components.ToArray())
				{
					if (!(comp is Rigidbody b) || b.destroyed) continue;
					if (b.isKinematic) { b.pendingAcceleration = b.pendingVelocity = Vector3.zero; continue; }
					Vector3 v = b.velocity + b.pendingVelocity + b.pendingAcceleration * dt;
					if (b.useGravity) v += gravity * dt;
					if (b.drag > 0) v *= 1f / (1f + b.drag * dt);
					if ((b.constraints & RigidbodyConstraints.FreezePositionX) != 0) v.x = 0;
					if ((b.constraints & RigidbodyConstraints.FreezePositionY) != 0) v.y = 0;
					if ((b.constraints & RigidbodyConstraints.FreezePositionZ) != 0) v.z = 0;
					b.pendingAcceleration = b.pendingVelocity = Vector3.zero;

					List<Collider> own = new List<Collider>(), others = new List<Collider>();
					foreach (Collider c in colliders)
					{
						if (c.isTrigger) continue;
						if (bodyOf[c] == b) own.Add(c); else others.Add(c);
					}
					if (b.detectCollisions) Depenetrate(b, own, others, ref v);
					for (int axis = 0; axis < 3; axis++)
					{
						float delta = v[axis] * dt;
						if (delta == 0) continue;
						Vector3 before = v;
						float best = delta;
						Collider hitOwn = null, hitOther = null;
						if (b.detectCollisions)
							foreach (Collider a in own)
							{
								Bounds A = a.bounds;
								foreach (Collider o in others)
								{
									Bounds B = o.bounds;
									if (!OverlapOthers(A, B, axis)) continue;
									float allowed;
									if (delta > 0 && A.max[axis] <= B.min[axis] + eps && A.max[axis] + delta > B.min[axis]) allowed = Math.Max(0, B.min[axis] - A.max[axis]);
									else if (delta < 0 && A.min[axis] >= B.max[axis] - eps && A.min[axis] + delta < B.max[axis]) allowed = Math.Min(0, B.max[axis] - A.min[axis]);
									else continue;
									if (Math.Abs(allowed) <= Math.Abs(best)) { best = allowed; hitOwn = a; hitOther = o; }
								}
							}
						Vector3 p = b.transform.position;
						p[axis] += best;
						b.transform.position = p;
						if (hitOwn == null) continue;
						// A body that meets a solid collider just stops along that axis; the
						// friction and bounciness of physic materials, which Unity applies, are
						// not modelled.
						v[axis] = 0;
						var key = (hitOwn, hitOther);
						if (!nowTouching.Add(key) || touching.Contains(key)) continue;
						Vector3 n = Vector3.zero;
						n[axis] = delta > 0 ? -1 : 1;   // away from the other collider, towards the body
						Vector3 point = b.transform.position;
						enters.Add(new KeyValuePair<Collision, Collision>(
							new Collision { collider = hitOther, relativeVelocity = before, contacts = new[] { new ContactPoint { point = point, normal = n, thisCollider = hitOwn, otherCollider = hitOther } } },
							new Collision { collider = hitOwn, relativeVelocity = -before, contacts = new[] { new ContactPoint { point = point, normal = Vector3.zero - n, thisCollider = hitOther, otherCollider = hitOwn } } }));
					}
					b.velocity = v;
				}
			}
			touching = nowTouching;
			// Only OnCollisionEnter is sent; there is no OnCollisionStay or OnCollisionExit as in
			// Unity, and bodies are never rotated by the step.
			foreach (var e in enters)
			{
				Send(e.Value.collider, "OnCollisionEnter", e.Key);   // the body's side hears of the other collider
				Send(e.Key.collider, "OnCollisionEnter", e.Value);   // and the other side of the body
			}
			Triggers(LiveColliders());
		}

		// A body that already overlaps a solid collider (a collider grown or moved into it) is pushed out
		// the shortest way, and loses its velocity into that collider.
		private static void Depenetrate(Rigidbody b, List<Collider> own, List<Collider> others, ref Vector3 v)
		{
			foreach (Collider a in own)
				foreach (Collider o in others)
				{
					Bounds A = a.bounds, B = o.bounds;
					int axis = -1;
					float push = 0;
					for (int i = 0; i < 3; i++)
					{
						float up = B.max[i] - A.min[i], down = A.max[i] - B.min[i];
						if (up <= eps || down <= eps) { axis = -1; break; }
						float d = up < down ? up : -down;
						if (axis < 0 || Math.Abs(d) < Math.Abs(push)) { axis = i; push = d; }
					}
					if (axis < 0) continue;
					Vector3 p = b.transform.position;
					p[axis] += push;
					b.transform.position = p;
					if (v[axis] * push < 0) v[axis] = 0;
				}
		}

		private static bool OverlapOthers(Bounds a, Bounds b, int axis)
		{
			for (int i = 0; i < 3; i++)
			{
				if (i == axis) continue;
				if (a.min[i] >= b.max[i] - eps || a.max[i] <= b.min[i] + eps) return false;
			}
			return true;
		}

		private static bool Overlap(Bounds a, Bounds b)
		{
			for (int i = 0; i < 3; i++) if (a.min[i] > b.max[i] || a.max[i] < b.min[i]) return false;
			return true;
		}

		private static void Triggers(List<Collider> colliders)
		{
			HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
			List<(Collider, Collider)> entered = new List<(Collider, Collider)>();
			Rigidbody[] rbs = colliders.ConvertAll(c => c.attachedRigidbody).ToArray();
			Bounds[] boxes = colliders.ConvertAll(c => c.bounds).ToArray();
			for (int i = 0; i < colliders.Count; i++)
			{
				Collider t = colliders[i];
				if (!t.isTrigger) continue;
				Rigidbody rt = rbs[i];
				for (int j = 0; j < colliders.Count; j++)
				{
					Collider c = colliders[j];
					if (j == i || (c.isTrigger && j < i)) continue;
					Rigidbody rc = rbs[j];
					if (rt == null && rc == null) continue;
					if (rt != null && rt == rc) continue;
					if (!Overlap(boxes[i], boxes[j])) continue;
					var key = (t, c);
					now.Add(key);
					if (!inTrigger.Contains(key)) entered.Add(key);
				}
			}
			List<(Collider, Collider)> left = new List<(Collider, Collider)>();
			foreach (var k in inTrigger) if (!now.Contains(k) && k.Item1.Live && k.Item2.Live) left.Add(k);
			inTrigger = now;
			foreach (var k in entered)
			{
				Send(k.Item1, "OnTriggerEnter", k.Item2);
				Send(k.Item2, "OnTriggerEnter", k.Item1);
			}
			// Only enter and exit are sent; unlike Unity there is no OnTriggerStay.
			foreach (var k in left)
			{
				Send(k.Item1, "OnTriggerExit", k.Item2);
				Send(k.Item2, "OnTriggerExit", k.Item1);
			}
		}

		// To the collider's object and, if another, its rigidbody's object.
		private static void Send(Collider to, string message, object arg)
		{
			if (!to.Live) return;
			GameObject g = to.gameObject;
			World.SendMessage(g, message, arg, true);
			Rigidbody rb = to.attachedRigidbody;
			if (rb != null && rb.gameObject != g) World.SendMessage(rb.gameObject, message, arg, true);
		}

		public static bool Raycast(Vector3 origin, Vector3 direction, float maxDistance) { return Raycast(origin, direction, out RaycastHit h, maxDistance, DefaultRaycastLayers); }
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance) { return Raycast(origin, direction, out hit, maxDistance, DefaultRaycastLayers); }

		// Nearest box the ray enters within the distance; boxes the ray starts inside are not hit.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance, int layerMask)
		{
			hit = new RaycastHit();
			Vector3 d = direction.normalized;
			if (d == Vector3.zero) return false;
			float nearest = maxDistance;
			bool found = false;
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// Each collider is tested by its axis-aligned box, so round or rotated colliders
				// are hit on that box, not on their own shape as in Unity.
				Bounds b = c.bounds;
				if (Inside(b, origin)) continue;
				float tmin = 0, tmax = float.PositiveInfinity;
				int hitAxis = -1;
				bool miss = false;
				for (int i = 0; i < 3 && !miss; i++)
				{
					if (Math.Abs(d[i]) < 1e-8f) { if (origin[i] < b.min[i] || origin[i] > b.max[i]) miss = true; continue; }
					float t1 = (b.min[i] - origin[i]) / d[i], t2 = (b.max[i] - origin[i]) / d[i];
					if (t1 > t2) { float x = t1; t1 = t2; t2 = x; }
					if (t1 > tmin) { tmin = t1; hitAxis = i; }
					tmax = Math.Min(tmax, t2);
					if (tmin > tmax) miss = true;
				}
				if (miss || tmin > nearest) continue;
				nearest = tmin;
				found = true;
				Vector3 n = Vector3.zero;
				if (hitAxis >= 0) n[hitAxis] = d[hitAxis] > 0 ? -1 : 1;
				hit = new RaycastHit { collider = c, distance = tmin, point = origin + d * tmin, normal = n };
			}
			return found;
		}

		private static bool Inside(Bounds b, Vector3 p)
		{
			for (int i = 0; i < 3; i++) if (p[i] <= b.min[i] || p[i] >= b.max[i]) return false;
			return true;
		}

		public static Collider[] OverlapSphere(Vector3 position, float radius, int layerMask)
		{
			List<Collider> l = new List<Collider>();
			foreach (Collider c in LiveColliders())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				// Tests the sphere against each collider's axis-aligned box rather than its exact
				// shape as Unity does.
				Bounds b = c.bounds;
				Vector3 q = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
				if ((q - position).sqrMagnitude <= radius * radius) l.Add(c);
			}
			return l.ToArray();
		}
	}
}
