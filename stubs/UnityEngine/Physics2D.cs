// Stand-in for the Unity engine (UnityEngine): 2D physics — box, edge and polygon colliders, raycasts,
// trigger enter/exit messages and rigidbodies that move by their velocity under gravity (no collision response).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	/// <summary>
	/// The result of a raycast; converts to true when something was hit.
	/// </summary>
	public struct RaycastHit2D
	{
		internal Vector2 m_Point;
		internal Collider2D m_Collider;
		internal float m_Distance;
		internal float m_Fraction;

		public Vector2 point { get { return m_Point; } }
		public Collider2D collider { get { return m_Collider; } }
		public Transform transform { get { return m_Collider != null ? m_Collider.transform : null; } }
		public float distance { get { return m_Distance; } }
		public float fraction { get { return m_Fraction; } }

		public static implicit operator bool(RaycastHit2D hit)
		{
			return hit.collider != null;
		}
	}

	public static class Physics2D
	{
		/// <summary>
		/// Whether raycasts see trigger colliders (default true).
		/// </summary>
		public static bool raycastsHitTriggers { get; set; } = true;

		// Layers a cast without a mask sees: all but layer 2 ("Ignore Raycast").
		private const int DefaultRaycastLayers = ~(1 << 2);

		// Enabled colliders on active objects, in the order they became so (kept by HostEnabled/HostDisabled).
		private static readonly List<Collider2D> s_Colliders = new List<Collider2D>();

		// Current trigger contacts, keyed by the two colliders' ids (lower first).
		private static readonly Dictionary<long, Contact> s_Contacts = new Dictionary<long, Contact>();

		private sealed class Contact
		{
			public Collider2D a;
			public Collider2D b;
		}

		private static readonly Vector2 s_Gravity = new Vector2(0f, -9.81f);

		/// <summary>
		/// The nearest collider on the ray from origin along direction, within distance, on a layer in
		/// layerMask. A ray starting inside a box or polygon hits it at distance 0 with point = origin;
		/// a zero direction asks only what contains the origin. A negative distance casts backwards.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
		{
			Vector2 dir;
			float length;
			RayOf(direction, distance, out dir, out length);

			RaycastHit2D best = new RaycastHit2D();
			float bestDistance = float.PositiveInfinity;
			foreach (Collider2D c in Queryable(layerMask))
			{
				float d;
				if (c.HostCast(origin, dir, length, out d) && d < bestDistance)
				{
					bestDistance = d;
					best = MakeHit(c, origin, dir, d, length);
				}
			}
			return best;
		}

		/// <summary>
		/// Every collider the segment from start to end crosses (layers other than "Ignore Raycast"),
		/// nearest first; one hit per collider, where the segment enters it.
		/// </summary>
		public static RaycastHit2D[] LinecastAll(Vector2 start, Vector2 end)
		{
			Vector2 delta = new Vector2(end.x - start.x, end.y - start.y);
			float length = (float)Math.Sqrt(delta.x * delta.x + delta.y * delta.y);
			Vector2 dir = length > 0 ? new Vector2(delta.x / length, delta.y / length) : new Vector2(0f, 0f);

			List<RaycastHit2D> hits = new List<RaycastHit2D>();
			foreach (Collider2D c in Queryable(DefaultRaycastLayers))
			{
				float d;
				if (c.HostCast(start, dir, length, out d))
					hits.Add(MakeHit(c, start, dir, d, length));
			}
			// List.Sort is not stable; keep equal distances in collider order.
			RaycastHit2D[] result = hits.ToArray();
			int[] order = new int[result.Length];
			for (int i = 0; i < order.Length; i++)
				order[i] = i;
			Array.Sort(order, (x, y) =>
			{
				int byDistance = result[x].m_Distance.CompareTo(result[y].m_Distance);
				return byDistance != 0 ? byDistance : x.CompareTo(y);
			});
			RaycastHit2D[] sorted = new RaycastHit2D[result.Length];
			for (int i = 0; i < order.Length; i++)
				sorted[i] = result[order[i]];
			return sorted;
		}

		/// <summary>
		/// One physics step (called by the host's frame): rigidbodies move, then trigger contacts
		/// that began send OnTriggerEnter2D and those that ended OnTriggerExit2D to both objects.
		/// </summary>
		internal static void Simulate(float dt)
		{
			MoveBodies(dt);

			List<Collider2D> live = LiveColliders();
			int count = live.Count;
			HostShape[] shapes = new HostShape[count];
			Rigidbody2D[] bodies = new Rigidbody2D[count];
			for (int i = 0; i < count; i++)
			{
				shapes[i] = live[i].GetHostShape();
				bodies[i] = live[i].GetComponentInParent<Rigidbody2D>();
			}

			List<Contact> begun = new List<Contact>();
			HashSet<long> touching = new HashSet<long>();
			for (int i = 0; i < count; i++)
			{
				for (int j = i + 1; j < count; j++)
				{
					Collider2D a = live[i];
					Collider2D b = live[j];
					if (!a.isTrigger && !b.isTrigger)
						continue;
					// Colliders of one object, or of one rigidbody, do not touch each other.
					if (ReferenceEquals(a.gameObject, b.gameObject))
						continue;
					if (bodies[i] != null && ReferenceEquals(bodies[i], bodies[j]))
						continue;
					if (shapes[i] == null || shapes[j] == null || !HostShape.Overlap(shapes[i], shapes[j]))
						continue;
					long key = Key(a, b);
					touching.Add(key);
					if (!s_Contacts.ContainsKey(key))
						begun.Add(a.hostId < b.hostId ? new Contact { a = a, b = b } : new Contact { a = b, b = a });
				}
			}

			List<long> ended = new List<long>();
			foreach (KeyValuePair<long, Contact> pair in s_Contacts)
			{
				if (!touching.Contains(pair.Key))
					ended.Add(pair.Key);
			}
			foreach (long key in ended)
			{
				Contact contact;
				if (s_Contacts.TryGetValue(key, out contact))
				{
					s_Contacts.Remove(key);
					SendExit(contact);
				}
			}

			foreach (Contact contact in begun)
			{
				// A message sent earlier in this step may have disabled one of them.
				if (!IsLive(contact.a) || !IsLive(contact.b))
					continue;
				long key = Key(contact.a, contact.b);
				if (s_Contacts.ContainsKey(key))
					continue;
				s_Contacts[key] = contact;
				Send(contact.a, "OnTriggerEnter2D", contact.b);
				if (s_Contacts.ContainsKey(key))
					Send(contact.b, "OnTriggerEnter2D", contact.a);
			}
		}

		internal static void Register(Collider2D c)
		{
			if (!s_Colliders.Contains(c))
				s_Colliders.Add(c);
		}

		/// <summary>
		/// The collider left the world (disabled, deactivated or destroyed): it leaves the queries and
		/// its contacts end at once, with OnTriggerExit2D.
		/// </summary>
		internal static void Unregister(Collider2D c)
		{
			s_Colliders.Remove(c);
			List<long> ended = new List<long>();
			foreach (KeyValuePair<long, Contact> pair in s_Contacts)
			{
				if (ReferenceEquals(pair.Value.a, c) || ReferenceEquals(pair.Value.b, c))
					ended.Add(pair.Key);
			}
			foreach (long key in ended)
			{
				Contact contact;
				if (s_Contacts.TryGetValue(key, out contact))
				{
					s_Contacts.Remove(key);
					SendExit(contact);
				}
			}
		}

		private static void SendExit(Contact contact)
		{
			Send(contact.a, "OnTriggerExit2D", contact.b);
			Send(contact.b, "OnTriggerExit2D", contact.a);
		}

		private static void Send(Collider2D to, string message, Collider2D other)
		{
			if ((object)to == null)
				return;
			GameObject go = to.gameObject;
			if (go != null && go.activeInHierarchy)
				go.SendMessage(message, other);
		}

		private static long Key(Collider2D a, Collider2D b)
		{
			long lo = Math.Min(a.hostId, b.hostId);
			long hi = Math.Max(a.hostId, b.hostId);
			return (lo << 32) | hi;
		}

		private static bool IsLive(Collider2D c)
		{
			if (c == null || !c.enabled)
				return false;
			GameObject go = c.gameObject;
			return go != null && go.activeInHierarchy;
		}

		private static List<Collider2D> LiveColliders()
		{
			List<Collider2D> live = new List<Collider2D>(s_Colliders.Count);
			for (int i = s_Colliders.Count - 1; i >= 0; i--)
			{
				// Destroyed without a HostDisabled: forget it.
				if (s_Colliders[i] == null)
					s_Colliders.RemoveAt(i);
			}
			foreach (Collider2D c in s_Colliders)
			{
				if (IsLive(c))
					live.Add(c);
			}
			return live;
		}

		/// <summary>
		/// The live colliders a cast sees: on a layer in the mask, not triggers when raycastsHitTriggers
		/// is off. (A cast sends no messages, so the registry cannot change meanwhile.)
		/// </summary>
		private static List<Collider2D> Queryable(int layerMask)
		{
			bool triggers = raycastsHitTriggers;
			List<Collider2D> found = new List<Collider2D>();
			foreach (Collider2D c in s_Colliders)
			{
				if ((object)c == null || c.destroyed)
					continue;
				GameObject go = c.gameObject;
				if ((object)go == null || ((1 << go.layer) & layerMask) == 0)
					continue;
				if (c.m_IsTrigger && !triggers)
					continue;
				if (IsLive(c))
					found.Add(c);
			}
			return found;
		}

		private static void RayOf(Vector2 direction, float distance, out Vector2 dir, out float length)
		{
			float m = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y);
			if (m <= 0f || float.IsNaN(m))
			{
				dir = new Vector2(0f, 0f);
				length = 0f;
				return;
			}
			dir = new Vector2(direction.x / m, direction.y / m);
			length = distance;
			if (length < 0)
			{
				dir = new Vector2(-dir.x, -dir.y);
				length = -length;
			}
			if (float.IsInfinity(length) || float.IsNaN(length) || length > 100000f)
				length = 100000f;
		}

		private static RaycastHit2D MakeHit(Collider2D c, Vector2 origin, Vector2 dir, float d, float length)
		{
			RaycastHit2D hit = new RaycastHit2D();
			hit.m_Collider = c;
			hit.m_Distance = d;
			hit.m_Fraction = length > 0 ? d / length : 0f;
			hit.m_Point = d == 0 ? origin : new Vector2(origin.x + dir.x * d, origin.y + dir.y * d);
			return hit;
		}

		private static void MoveBodies(float dt)
		{
			List<Rigidbody2D> bodies = new List<Rigidbody2D>();
			foreach (GameObject go in Host.AllObjects)
			{
				if (go.activeInHierarchy)
					bodies.AddRange(go.GetComponents<Rigidbody2D>());
			}
			foreach (Rigidbody2D body in bodies)
			{
				if (body == null)
					continue;
				Vector2 v = body.velocity;
				v = new Vector2(v.x + s_Gravity.x * body.gravityScale * dt, v.y + s_Gravity.y * body.gravityScale * dt);
				body.velocity = v;
				Vector3 p = body.transform.position;
				body.transform.position = new Vector3(p.x + v.x * dt, p.y + v.y * dt, p.z);
			}
		}
	}

	/// <summary>
	/// A collider's shape in world space: a closed outline (box, polygon) or an open chain (edge).
	/// </summary>
	internal sealed class HostShape
	{
		private const float Epsilon = 1e-5f;

		public Vector2[] points;
		public bool closed;
		// The bounding box, to skip the exact tests when it is far.
		private float minX = float.PositiveInfinity, minY = float.PositiveInfinity;
		private float maxX = float.NegativeInfinity, maxY = float.NegativeInfinity;

		public HostShape(Vector2[] points, bool closed)
		{
			this.points = points;
			this.closed = closed && points.Length >= 3;
			foreach (Vector2 p in points)
			{
				minX = Math.Min(minX, p.x);
				minY = Math.Min(minY, p.y);
				maxX = Math.Max(maxX, p.x);
				maxY = Math.Max(maxY, p.y);
			}
		}

		private bool BoxesApart(float aMinX, float aMinY, float aMaxX, float aMaxY)
		{
			const float slack = 1e-4f;
			return aMaxX < minX - slack || aMinX > maxX + slack || aMaxY < minY - slack || aMinY > maxY + slack;
		}

		private int SegmentCount { get { return points.Length < 2 ? 0 : (closed ? points.Length : points.Length - 1); } }

		private void Segment(int i, out Vector2 p, out Vector2 q)
		{
			p = points[i];
			q = points[(i + 1) % points.Length];
		}

		/// <summary>
		/// Whether the point lies inside the outline or on its border (never for an open chain).
		/// </summary>
		public bool Contains(Vector2 p)
		{
			if (!closed || BoxesApart(p.x, p.y, p.x, p.y))
				return false;
			bool inside = false;
			int n = points.Length;
			for (int i = 0, j = n - 1; i < n; j = i++)
			{
				Vector2 a = points[i];
				Vector2 b = points[j];
				if (OnSegment(p, a, b))
					return true;
				if ((a.y > p.y) != (b.y > p.y))
				{
					float x = a.x + (p.y - a.y) * (b.x - a.x) / (b.y - a.y);
					if (p.x < x)
						inside = !inside;
				}
			}
			return inside;
		}

		/// <summary>
		/// Distance along the ray (unit dir, up to length) to where it first meets the shape; 0 when it
		/// starts inside. A zero dir only tests the origin.
		/// </summary>
		public bool Cast(Vector2 origin, Vector2 dir, float length, out float distance)
		{
			distance = 0f;
			if (points.Length == 0)
				return false;
			if (length <= 0f || (dir.x == 0f && dir.y == 0f))
				return Contains(origin);
			Vector2 r = new Vector2(dir.x * length, dir.y * length);
			Vector2 end = new Vector2(origin.x + r.x, origin.y + r.y);
			if (BoxesApart(Math.Min(origin.x, end.x), Math.Min(origin.y, end.y), Math.Max(origin.x, end.x), Math.Max(origin.y, end.y)))
				return false;
			if (Contains(origin))
				return true;
			float best = float.PositiveInfinity;
			int segments = SegmentCount;
			for (int i = 0; i < segments; i++)
			{
				Vector2 p, q;
				Segment(i, out p, out q);
				float t;
				if (SegmentHit(origin, r, p, new Vector2(q.x - p.x, q.y - p.y), out t) && t < best)
					best = t;
			}
			if (float.IsPositiveInfinity(best))
				return false;
			distance = best * length;
			return true;
		}

		public static bool Overlap(HostShape a, HostShape b)
		{
			if (a.points.Length == 0 || b.points.Length == 0 || b.BoxesApart(a.minX, a.minY, a.maxX, a.maxY))
				return false;
			int sa = a.SegmentCount;
			int sb = b.SegmentCount;
			for (int i = 0; i < sa; i++)
			{
				Vector2 p, q;
				a.Segment(i, out p, out q);
				Vector2 r = new Vector2(q.x - p.x, q.y - p.y);
				for (int j = 0; j < sb; j++)
				{
					Vector2 u, v;
					b.Segment(j, out u, out v);
					float t;
					if (SegmentHit(p, r, u, new Vector2(v.x - u.x, v.y - u.y), out t))
						return true;
				}
			}
			// No borders cross: one may lie wholly inside the other.
			if (b.points.Length > 0 && a.Contains(b.points[0]))
				return true;
			if (a.points.Length > 0 && b.Contains(a.points[0]))
				return true;
			return false;
		}

		/// <summary>
		/// Where segment p + t r (t in [0, 1]) first meets segment q + u s (u in [0, 1]).
		/// </summary>
		private static bool SegmentHit(Vector2 p, Vector2 r, Vector2 q, Vector2 s, out float t)
		{
			t = 0f;
			float denominator = Cross(r, s);
			Vector2 qp = new Vector2(q.x - p.x, q.y - p.y);
			float rr = r.x * r.x + r.y * r.y;
			if (Math.Abs(denominator) <= Epsilon * Math.Max(1f, (float)Math.Sqrt(rr * (s.x * s.x + s.y * s.y))))
			{
				// Parallel: they meet only if on one line, where the first shared point counts.
				if (Math.Abs(Cross(qp, r)) > Epsilon * Math.Max(1f, (float)Math.Sqrt(rr)) || rr == 0f)
					return false;
				float t0 = (qp.x * r.x + qp.y * r.y) / rr;
				float t1 = ((qp.x + s.x) * r.x + (qp.y + s.y) * r.y) / rr;
				float lo = Math.Min(t0, t1);
				float hi = Math.Max(t0, t1);
				if (hi < 0f || lo > 1f)
					return false;
				t = Math.Max(0f, lo);
				return true;
			}
			float tt = Cross(qp, s) / denominator;
			float uu = Cross(qp, r) / denominator;
			const float slack = 1e-5f;
			if (tt < -slack || tt > 1f + slack || uu < -slack || uu > 1f + slack)
				return false;
			t = Math.Min(1f, Math.Max(0f, tt));
			return true;
		}

		private static bool OnSegment(Vector2 p, Vector2 a, Vector2 b)
		{
			Vector2 ab = new Vector2(b.x - a.x, b.y - a.y);
			Vector2 ap = new Vector2(p.x - a.x, p.y - a.y);
			float len2 = ab.x * ab.x + ab.y * ab.y;
			if (len2 == 0f)
				return Math.Abs(ap.x) <= Epsilon && Math.Abs(ap.y) <= Epsilon;
			float len = (float)Math.Sqrt(len2);
			if (Math.Abs(Cross(ab, ap)) / len > Epsilon)
				return false;
			float dot = ab.x * ap.x + ab.y * ap.y;
			return dot >= -Epsilon * len && dot <= len2 + Epsilon * len;
		}

		private static float Cross(Vector2 a, Vector2 b)
		{
			return a.x * b.y - a.y * b.x;
		}
	}

	/// <summary>
	/// Base of the 2D colliders. Only enabled colliders on active objects take part in physics.
	/// </summary>
	public class Collider2D : Behaviour
	{
		private static int s_NextId;

		[SerializeField]
		internal bool m_IsTrigger;

		// Tells contacts apart; a copy made by Instantiate gets its own.
		internal readonly int hostId = ++s_NextId;

		public bool isTrigger
		{
			get { return m_IsTrigger; }
			set { m_IsTrigger = value; }
		}

		/// <summary>
		/// The shape in world space now; null when it has none.
		/// </summary>
		internal virtual HostShape GetHostShape()
		{
			return null;
		}

		internal bool HostCast(Vector2 origin, Vector2 dir, float length, out float distance)
		{
			distance = 0f;
			HostShape shape = GetHostShape();
			return shape != null && shape.Cast(origin, dir, length, out distance);
		}

		internal override void HostEnabled()
		{
			base.HostEnabled();
			Physics2D.Register(this);
		}

		internal override void HostDisabled()
		{
			base.HostDisabled();
			Physics2D.Unregister(this);
		}

		internal Vector2 HostWorld(Vector2 local)
		{
			Vector3 w = transform.TransformPoint(new Vector3(local.x, local.y, 0f));
			return new Vector2(w.x, w.y);
		}

		internal Vector2[] HostWorld(Vector2[] local)
		{
			Vector2[] world = new Vector2[local.Length];
			for (int i = 0; i < world.Length; i++)
				world[i] = HostWorld(local[i]);
			return world;
		}
	}

	/// <summary>
	/// A box of size around center, in the object's local space (so scaled by its transform).
	/// </summary>
	public sealed class BoxCollider2D : Collider2D
	{
		[SerializeField]
		internal Vector2 m_Size = new Vector2(1f, 1f);
		[SerializeField]
		internal Vector2 m_Center = new Vector2(0f, 0f);

		public Vector2 size
		{
			get { return m_Size; }
			set { m_Size = value; }
		}

		public Vector2 center
		{
			get { return m_Center; }
			set { m_Center = value; }
		}

		internal override HostShape GetHostShape()
		{
			float hx = m_Size.x / 2f;
			float hy = m_Size.y / 2f;
			float cx = m_Center.x;
			float cy = m_Center.y;
			return new HostShape(new[]
			{
				HostWorld(new Vector2(cx - hx, cy - hy)),
				HostWorld(new Vector2(cx + hx, cy - hy)),
				HostWorld(new Vector2(cx + hx, cy + hy)),
				HostWorld(new Vector2(cx - hx, cy + hy)),
			}, true);
		}
	}

	/// <summary>
	/// An open chain of line segments through points given in local space.
	/// </summary>
	public sealed class EdgeCollider2D : Collider2D
	{
		[SerializeField]
		internal Vector2[] m_Points = { new Vector2(-0.5f, 0f), new Vector2(0.5f, 0f) };

		public Vector2[] points
		{
			get { return (Vector2[])m_Points.Clone(); }
			set { m_Points = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}

		internal override HostShape GetHostShape()
		{
			return new HostShape(HostWorld(m_Points), false);
		}
	}

	/// <summary>
	/// A closed outline through points given in local space.
	/// </summary>
	public sealed class PolygonCollider2D : Collider2D
	{
		[SerializeField]
		internal Vector2[] m_Points = { new Vector2(-0.5f, -0.5f), new Vector2(0.5f, -0.5f), new Vector2(0.5f, 0.5f), new Vector2(-0.5f, 0.5f) };

		public Vector2[] points
		{
			get { return (Vector2[])m_Points.Clone(); }
			set { m_Points = value == null ? new Vector2[0] : (Vector2[])value.Clone(); }
		}

		internal override HostShape GetHostShape()
		{
			return new HostShape(HostWorld(m_Points), true);
		}
	}

	/// <summary>
	/// Moves its object by velocity each physics step, velocity pulled by gravity (0, -9.81) times
	/// gravityScale. It does not collide.
	/// </summary>
	public sealed class Rigidbody2D : Component
	{
		[SerializeField]
		internal Vector2 m_Velocity;
		[SerializeField]
		internal float m_GravityScale = 1f;

		public Vector2 velocity
		{
			get { return m_Velocity; }
			set { m_Velocity = value; }
		}

		public float gravityScale
		{
			get { return m_GravityScale; }
			set { m_GravityScale = value; }
		}
	}
}
