// Stand-in for Unity's physics, plainly: 2D boxes and bodies (gravity, velocity, impulses, resting on boxes,
// collision and trigger messages) and, in 3D, a ray cast from the camera that hits BoxColliders.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode2D { Force, Impulse }
	public enum ForceMode { Force, Acceleration, Impulse, VelocityChange }

	[Flags]
	public enum RigidbodyConstraints2D { None = 0, FreezePositionX = 1, FreezePositionY = 2, FreezeRotation = 4, FreezePosition = 3, FreezeAll = 7 }

	public class Collider2D : Behaviour
	{
		public bool isTrigger;
		public Vector2 offset;
		public Rigidbody2D attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
				{
					Rigidbody2D rb = t.GetComponent<Rigidbody2D>();
					if (rb != null)
						return rb;
				}
				return null;
			}
		}
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size = Vector2.one;

		internal void bounds(out Vector2 min, out Vector2 max)
		{
			Vector3 s = transform.lossyScale;
			Vector3 p = transform.position;
			float w = Math.Abs(size.x * s.x) / 2f, h = Math.Abs(size.y * s.y) / 2f;
			float cx = p.x + offset.x * s.x, cy = p.y + offset.y * s.y;
			min = new Vector2(cx - w, cy - h);
			max = new Vector2(cx + w, cy + h);
		}
	}

	public class Rigidbody2D : Component
	{
		public Vector2 velocity;
		public float gravityScale = 1f;
		public float mass = 1f;
		public bool isKinematic;
		public bool simulated = true;
		public RigidbodyConstraints2D constraints;

		public void AddForce(Vector2 force, ForceMode2D mode)
		{
			velocity += mode == ForceMode2D.Impulse ? force / mass : force / mass * Time.deltaTime;
		}
	}

	public class Collision2D
	{
		public GameObject gameObject { get; internal set; }
		public Collider2D collider { get; internal set; }
		public Collider2D otherCollider { get; internal set; }
	}

	public static class Physics2D
	{
		public static Vector2 gravity = new Vector2(0f, -9.81f);
		static readonly HashSet<(BoxCollider2D, BoxCollider2D)> touching = new HashSet<(BoxCollider2D, BoxCollider2D)>();
		const float skin = 0.02f;

		internal static void Clear() { touching.Clear(); }

		static bool enabled(BoxCollider2D c) { return c != null && !c._destroyed && c.enabled && c.gameObject.activeInHierarchy; }

		static bool overlap(BoxCollider2D a, BoxCollider2D b, float margin)
		{
			Vector2 amin, amax, bmin, bmax;
			a.bounds(out amin, out amax);
			b.bounds(out bmin, out bmax);
			return amin.x < bmax.x + margin && bmin.x < amax.x + margin && amin.y < bmax.y + margin && bmin.y < amax.y + margin;
		}

		internal static void Step(float dt)
		{
			List<BoxCollider2D> boxes = Object.FindObjectsOfType<BoxCollider2D>().Where(enabled).ToList();
			foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
				move(body, boxes, dt);
			contacts(boxes);
		}

		static void move(Rigidbody2D body, List<BoxCollider2D> boxes, float dt)
		{
			if (body.isKinematic || !body.simulated)
				return;
			if ((body.constraints & RigidbodyConstraints2D.FreezePositionY) == 0)
				body.velocity += gravity * body.gravityScale * dt;
			else
				body.velocity = new Vector2(body.velocity.x, 0f);
			if ((body.constraints & RigidbodyConstraints2D.FreezePositionX) != 0)
				body.velocity = new Vector2(0f, body.velocity.y);
			BoxCollider2D own = body.GetComponent<BoxCollider2D>();
			float bottomBefore = 0f;
			if (enabled(own))
			{
				Vector2 min, max;
				own.bounds(out min, out max);
				bottomBefore = min.y;
			}
			Vector3 p = body.transform.position;
			body.transform.position = new Vector3(p.x + body.velocity.x * dt, p.y + body.velocity.y * dt, p.z);
			// A body is stopped only when it is falling or level and only from above. A rising
			// body, or one that runs into a box from the side, passes through solid boxes, which
			// Unity's solver would block.
			if (!enabled(own) || own.isTrigger || body.velocity.y > 0f)
				return;
			// comes to rest on the highest solid box it came down onto
			foreach (BoxCollider2D other in boxes)
			{
				if (other == own || other.isTrigger || other.attachedRigidbody == body || !overlap(own, other, 0f))
					continue;
				Vector2 min, max, omin, omax;
				own.bounds(out min, out max);
				other.bounds(out omin, out omax);
				if (bottomBefore >= omax.y - skin)
				{
					Vector3 q = body.transform.position;
					body.transform.position = new Vector3(q.x, q.y + (omax.y - min.y), q.z);
					body.velocity = new Vector2(body.velocity.x, 0f);
				}
			}
		}

		static void contacts(List<BoxCollider2D> boxes)
		{
			var now = new HashSet<(BoxCollider2D, BoxCollider2D)>();
			for (int i = 0; i < boxes.Count; i++)
				for (int j = i + 1; j < boxes.Count; j++)
				{
					BoxCollider2D a = boxes[i], b = boxes[j];
					Rigidbody2D ra = a.attachedRigidbody, rb = b.attachedRigidbody;
					if ((ra == null && rb == null) || ra == rb)
						continue;
					if (overlap(a, b, a.isTrigger || b.isTrigger ? 0f : skin))
						now.Add((a, b));
				}
			foreach (var pair in now)
				send(pair, touching.Contains(pair) ? "Stay2D" : "Enter2D");
			// a pair parts when the boxes move apart; a box that is deactivated or disabled just leaves, as in Unity 5
			foreach (var pair in touching.ToArray())
				if (!now.Contains(pair) && enabled(pair.Item1) && enabled(pair.Item2))
					send(pair, "Exit2D");
			touching.Clear();
			touching.UnionWith(now);
		}

		static void send((BoxCollider2D, BoxCollider2D) pair, string what)
		{
			BoxCollider2D a = pair.Item1, b = pair.Item2;
			if (a.isTrigger || b.isTrigger)
			{
				a.gameObject.SendMessage("OnTrigger" + what, b, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnTrigger" + what, a, SendMessageOptions.DontRequireReceiver);
			}
			else
			{
				a.gameObject.SendMessage("OnCollision" + what, new Collision2D { gameObject = b.gameObject, collider = b, otherCollider = a }, SendMessageOptions.DontRequireReceiver);
				b.gameObject.SendMessage("OnCollision" + what, new Collision2D { gameObject = a.gameObject, collider = a, otherCollider = b }, SendMessageOptions.DontRequireReceiver);
			}
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public bool isKinematic;
		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += mode == ForceMode.Impulse || mode == ForceMode.VelocityChange ? force / mass : force / mass * Time.deltaTime;
		}
	}

	public class Collision
	{
		public GameObject gameObject { get; internal set; }
		public Collider collider { get; internal set; }
	}

	public struct Ray
	{
		public Vector3 origin;
		public Vector3 direction;
		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint(float distance) { return origin + direction * distance; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public Vector3 point;
		public Vector3 normal;
		public float distance;
		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		/// <summary>The nearest enabled BoxCollider (an axis-aligned box) on an active object that the ray meets within the distance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = new RaycastHit();
			float best = float.MaxValue;
			foreach (BoxCollider box in Object.FindObjectsOfType<BoxCollider>())
			{
				if (!box.enabled)
					continue;
				Vector3 s = box.transform.lossyScale;
				Vector3 c = box.transform.position + Vector3.Scale(box.center, s);
				Vector3 half = new Vector3(Math.Abs(box.size.x * s.x), Math.Abs(box.size.y * s.y), Math.Abs(box.size.z * s.z)) / 2f;
				float t;
				if (slab(ray, c - half, c + half, out t) && t <= maxDistance && t < best)
				{
					best = t;
					// The normal stays zero, while Unity fills in the surface normal. A ray that
					// starts inside a box hits it at distance 0, while Unity ignores colliders
					// that the ray starts inside.
					hit = new RaycastHit { collider = box, point = ray.GetPoint(t), distance = t };
				}
			}
			return hit.collider != null;
		}
		public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray, out hit, float.MaxValue); }

		static bool slab(Ray r, Vector3 min, Vector3 max, out float t)
		{
			float tmin = 0f, tmax = float.MaxValue;
			float[] o = { r.origin.x, r.origin.y, r.origin.z }, d = { r.direction.x, r.direction.y, r.direction.z };
			float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
			for (int i = 0; i < 3; i++)
			{
				if (Math.Abs(d[i]) < 1e-8f)
				{
					if (o[i] < lo[i] || o[i] > hi[i]) { t = 0; return false; }
					continue;
				}
				float t1 = (lo[i] - o[i]) / d[i], t2 = (hi[i] - o[i]) / d[i];
				tmin = Math.Max(tmin, Math.Min(t1, t2));
				tmax = Math.Min(tmax, Math.Max(t1, t2));
			}
			t = tmin;
			return tmin <= tmax;
		}
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 5f;
		/// <summary>
		/// Takes the first camera tagged MainCamera whether or not that camera is enabled, while
		/// Unity's Camera.main considers only enabled cameras.
		/// </summary>
		public static Camera main { get { return FindObjectsOfType<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera")); } }
		public float aspect { get { return (float)Screen.width / Screen.height; } }

		/// <summary>An orthographic camera's ray through a screen point (pixels), looking along the camera's forward axis.</summary>
		public Ray ScreenPointToRay(Vector3 p)
		{
			return new Ray(ScreenToWorldPoint(p), transform.forward);
		}
		/// <summary>
		/// Always treats the camera as orthographic and ignores its rotation. The point is offset
		/// in x and y from the camera's position and p.z is added to its z, which matches Unity
		/// only for an unrotated orthographic camera looking along +z.
		/// </summary>
		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			float h = orthographicSize, w = orthographicSize * aspect;
			Vector3 c = transform.position;
			return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * w, c.y + (p.y / Screen.height * 2f - 1f) * h, c.z + p.z);
		}
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			float h = orthographicSize, w = orthographicSize * aspect;
			Vector3 c = transform.position;
			return new Vector3(((p.x - c.x) / w + 1f) / 2f * Screen.width, ((p.y - c.y) / h + 1f) / 2f * Screen.height, p.z - c.z);
		}
	}
}
