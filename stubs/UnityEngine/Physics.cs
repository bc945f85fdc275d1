// Stand-in for the Unity engine: plain physics (colliders as axis-aligned boxes and spheres, rigidbody motion, raycasts, contacts).
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody
		{
			get { for (var t = transform; t is not null; t = t.p) { var r = t.GetComponent<Rigidbody>(); if (r) return r; } return null; }
		}
		internal Vector3 Center => transform.position;
		internal virtual Vector3 Half => Vector3.zero;
		internal virtual float Radius => 0;
		// The nearest point of this collider to p (p itself when inside).
		internal Vector3 Closest(Vector3 p)
		{
			var c = Center;
			if (this is SphereCollider) { var d = p - c; return d.magnitude <= Radius ? p : c + d.normalized * Radius; }
			var h = Half;
			return new Vector3(Math.Clamp(p.x, c.x - h.x, c.x + h.x), Math.Clamp(p.y, c.y - h.y, c.y + h.y), Math.Clamp(p.z, c.z - h.z, c.z + h.z));
		}
		internal bool Overlaps(Collider o)
		{
			if (this is SphereCollider && o is not SphereCollider) return o.Overlaps(this);
			if (o is SphereCollider) return (Closest(o.Center) - o.Center).magnitude <= o.Radius;
			Vector3 a = Center, b = o.Center, ha = Half, hb = o.Half;
			return Math.Abs(a.x - b.x) <= ha.x + hb.x && Math.Abs(a.y - b.y) <= ha.y + hb.y && Math.Abs(a.z - b.z) <= ha.z + hb.z;
		}
		// Distance along a unit ray to this collider, or -1 (also from inside it, as in Unity).
		internal float Hit(Vector3 o, Vector3 d)
		{
			var c = Center;
			if (this is SphereCollider)
			{
				var m = o - c;
				float b = Vector3.Dot(m, d), q = m.sqrMagnitude - Radius * Radius;
				if (q <= 0 || b > 0) return -1;
				float disc = b * b - q;
				return disc < 0 ? -1 : -b - MathF.Sqrt(disc);
			}
			var h = Half;
			if (Closest(o) == o) return -1;
			float near = 0, far = float.MaxValue;
			for (int i = 0; i < 3; i++)
			{
				float oi = At(o, i), di = At(d, i), lo = At(c, i) - At(h, i), hi = At(c, i) + At(h, i);
				if (MathF.Abs(di) < 1e-9f) { if (oi < lo || oi > hi) return -1; continue; }
				float t1 = (lo - oi) / di, t2 = (hi - oi) / di;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return -1;
			}
			return near;
		}
		static float At(Vector3 v, int i) => i == 0 ? v.x : i == 1 ? v.y : v.z;
	}

	public class BoxCollider : Collider
	{
		public Vector3 size = Vector3.one;
		internal override Vector3 Half { get { var s = transform.lossyScale; return new Vector3(Math.Abs(size.x * s.x), Math.Abs(size.y * s.y), Math.Abs(size.z * s.z)) / 2; } }
	}

	public class SphereCollider : Collider
	{
		public float radius = 0.5f;
		internal override float Radius { get { var s = transform.lossyScale; return radius * Math.Max(Math.Abs(s.x), Math.Max(Math.Abs(s.y), Math.Abs(s.z))); } }
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool isKinematic;
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider;
		public ContactPoint[] contacts;
		public Transform transform => collider.attachedRigidbody ? collider.attachedRigidbody.transform : collider.transform;
		public GameObject gameObject => transform.gameObject;
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public float distance;
		public Transform transform => collider ? collider.transform : null;
	}

	public static class Physics
	{
		internal static readonly Dictionary<(long, long), (Collider a, Collider b, bool trigger)> pairs = new Dictionary<(long, long), (Collider, Collider, bool)>();

		static List<Collider> Colliders() => Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Collider>()).Where(c => c.enabled && !c.dead).ToList();

		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
		{
			hitInfo = default;
			var d = direction.normalized;
			foreach (var c in Colliders())
			{
				float t = c.Hit(origin, d);
				if (t >= 0 && (!hitInfo.collider || t < hitInfo.distance))
					hitInfo = new RaycastHit { collider = c, distance = t, point = origin + d * t };
			}
			return hitInfo.collider;
		}

		static void Tell(Collider c, string message, object arg)
		{
			var gs = new List<GameObject> { c.gameObject };
			var r = c.attachedRigidbody;
			if (r && r.gameObject != c.gameObject) gs.Add(r.gameObject);
			foreach (var g in gs) foreach (var m in g.comps.OfType<MonoBehaviour>().ToList()) if (m.awoken && !m.dead) Host.Msg(m, message, arg);
		}

		internal static void Simulate(float dt)
		{
			foreach (var r in Host.scene.Where(g => g.activeInHierarchy).SelectMany(g => g.comps.OfType<Rigidbody>()).ToList())
				if (!r.isKinematic) r.transform.position += r.velocity * dt;
			var cs = Colliders();
			var rbs = cs.Select(c => c.attachedRigidbody).ToList();
			var now = new HashSet<(long, long)>();
			for (int i = 0; i < cs.Count; i++)
				for (int j = i + 1; j < cs.Count; j++)
				{
					Collider a = cs[i], b = cs[j];
					Rigidbody ra = rbs[i], rb = rbs[j];
					if (a.gameObject == b.gameObject || (ra && ra == rb) || !a.Overlaps(b)) continue;
					var key = a.id < b.id ? (a.id, b.id) : (b.id, a.id);
					now.Add(key);
					if (pairs.ContainsKey(key)) continue;
					bool trigger = a.isTrigger || b.isTrigger;
					pairs[key] = (a, b, trigger);
					// Trigger messages go out here even when neither collider has a Rigidbody,
					// unlike Unity, which needs one on at least one side. No Stay messages are
					// ever sent.
					if (trigger) { Tell(a, "OnTriggerEnter", b); Tell(b, "OnTriggerEnter", a); }
					else if ((ra && !ra.isKinematic) || (rb && !rb.isKinematic))
					{
						var p = (a.Closest(b.Center) + b.Closest(a.Center)) / 2;
						var contacts = new[] { new ContactPoint { point = p } };
						Tell(a, "OnCollisionEnter", new Collision { collider = b, contacts = contacts });
						Tell(b, "OnCollisionEnter", new Collision { collider = a, contacts = contacts });
					}
				}
			foreach (var key in pairs.Keys.Where(k => !now.Contains(k)).ToList())
			{
				var (a, b, trigger) = pairs[key];
				pairs.Remove(key);
				// Only triggers get an exit message. OnCollisionExit, which Unity sends, never
				// comes from this stub.
				if (trigger && cs.Contains(a) && cs.Contains(b)) { Tell(a, "OnTriggerExit", b); Tell(b, "OnTriggerExit", a); }
			}
		}
	}
}
