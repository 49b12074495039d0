/*
 * Stand-in for the Unity engine: plain physics. Rigidbodies are integrated at each fixed step;
 * box colliders overlap in x and y; the start of an overlap sends OnTriggerEnter when either side
 * is a trigger, else OnCollisionEnter; a rigidbody stops against a collider that has none, and two
 * rigidbodies knock each other aside as balls.
 * Raycasts go along +z and return the collider nearest the camera.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public enum ForceMode { Force, Impulse }

	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
		public bool useGravity = true;
		public float mass = 1f;

		public void AddForce(Vector3 force, ForceMode mode = ForceMode.Force) => velocity += force / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) => AddForce(new Vector3(x, y, z), mode);
		public void AddRelativeTorque(Vector3 torque, ForceMode mode = ForceMode.Force) => angularVelocity += torque / mass * (mode == ForceMode.Impulse ? 1f : Time.fixedDeltaTime);
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;

		internal bool Overlaps(BoxCollider o, float margin)
		{
			Vector3 a = transform.position + center, b = o.transform.position + o.center;
			return System.Math.Abs(a.x - b.x) * 2f < size.x + o.size.x + margin && System.Math.Abs(a.y - b.y) * 2f < size.y + o.size.y + margin;
		}

		internal bool Contains(Vector3 p)
		{
			Vector3 a = transform.position + center;
			return System.Math.Abs(p.x - a.x) * 2f <= size.x && System.Math.Abs(p.y - a.y) * 2f <= size.y;
		}

		/// <summary>Moves this box out of the other along the axis of least overlap.</summary>
		internal void PushOutOf(BoxCollider o)
		{
			Vector3 a = transform.position + center, b = o.transform.position + o.center;
			float px = (size.x + o.size.x) / 2f - System.Math.Abs(a.x - b.x);
			float py = (size.y + o.size.y) / 2f - System.Math.Abs(a.y - b.y);
			if (px < py)
				transform.position += new Vector3(a.x < b.x ? -px : px, 0f, 0f);
			else
				transform.position += new Vector3(0f, a.y < b.y ? -py : py, 0f);
		}
	}

	public sealed class Collision
	{
		public readonly Collider collider;
		public GameObject gameObject => collider.gameObject;

		internal Collision(Collider other) { collider = other; }
	}

	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction; }
	}

	public struct RaycastHit
	{
		public Collider collider;
		public float distance;
		public Transform transform => collider.transform;
	}

	public static class Physics
	{
		public static Vector3 gravity = new Vector3(0f, -9.81f, 0f);
		const float ContactMargin = 0.01f;
		static readonly HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

		public static bool Raycast(Ray ray, out RaycastHit hit, float maxDistance)
		{
			hit = default;
			float best = float.MaxValue;
			foreach (BoxCollider c in Colliders())
			{
				float distance = c.transform.position.z + c.center.z - ray.origin.z;
				if (distance >= 0f && distance <= maxDistance && distance < best && c.Contains(ray.origin))
				{
					best = distance;
					hit = new RaycastHit { collider = c, distance = distance };
				}
			}
			return hit.collider != null;
		}

		internal static List<BoxCollider> Colliders()
		{
			List<BoxCollider> list = new List<BoxCollider>();
			foreach (GameObject go in Engine.Active())
				foreach (Component c in go.components)
					if (c is BoxCollider box && !box.destroyed)
						list.Add(box);
			return list;
		}

		internal static void Reset() => touching.Clear();

		/// <summary>Two bodies meet as equal balls, the box's width their diameter: each moves out by half the
		/// overlap along the line between their centres, and, when closing, they swap their speeds along it.</summary>
		static void Knock(BoxCollider a, BoxCollider b)
		{
			Vector3 d = (b.transform.position + b.center) - (a.transform.position + a.center);
			d.z = 0f;
			float distance = d.magnitude, overlap = (a.size.x + b.size.x) / 2f - distance;
			if (overlap <= 0f)
				return;
			Vector3 n = distance > 0f ? d / distance : new Vector3(1f, 0f, 0f);
			a.transform.position -= n * (overlap / 2f);
			b.transform.position += n * (overlap / 2f);
			Vector3 v = a.rigidbody.velocity - b.rigidbody.velocity;
			float closing = v.x * n.x + v.y * n.y;
			if (closing > 0f)
			{
				a.rigidbody.velocity -= n * closing;
				b.rigidbody.velocity += n * closing;
			}
		}

		internal static void Step()
		{
			float dt = Time.fixedDeltaTime;
			List<BoxCollider> colliders = Colliders();
			foreach (GameObject go in Engine.Active())
			{
				Rigidbody body = go.rigidbody;
				if (body == null)
					continue;
				if (body.useGravity)
					body.velocity += gravity * dt;
				go.transform.position += body.velocity * dt;
				go.transform.eulerAngles += body.angularVelocity * (dt * Mathf.Rad2Deg);
			}
			List<BoxCollider> balls = colliders.FindAll(c => !c.isTrigger && c.rigidbody != null);
			for (int i = 0; i < balls.Count; i++)
				for (int j = i + 1; j < balls.Count; j++)
					Knock(balls[i], balls[j]);
			foreach (BoxCollider own in balls)
				foreach (BoxCollider wall in colliders)
					if (!wall.isTrigger && wall.rigidbody == null && own.Overlaps(wall, 0f))
					{
						own.PushOutOf(wall);
						own.rigidbody.velocity = Vector3.zero;
					}
			HashSet<(BoxCollider, BoxCollider)> now = new HashSet<(BoxCollider, BoxCollider)>();
			List<(BoxCollider, BoxCollider)> begun = new List<(BoxCollider, BoxCollider)>();
			for (int i = 0; i < colliders.Count; i++)
				for (int j = i + 1; j < colliders.Count; j++)
				{
					BoxCollider a = colliders[i], b = colliders[j];
					if ((a.rigidbody == null && b.rigidbody == null) || !a.Overlaps(b, ContactMargin))
						continue;
					now.Add((a, b));
					if (!touching.Contains((a, b)))
						begun.Add((a, b));
				}
			touching.Clear();
			touching.UnionWith(now);
			foreach ((BoxCollider a, BoxCollider b) in begun)
			{
				if (a.isTrigger || b.isTrigger)
				{
					Engine.Message(a.gameObject, "OnTriggerEnter", b);
					Engine.Message(b.gameObject, "OnTriggerEnter", a);
				}
				else
				{
					// A body that touches a collider with none has stopped against it before it hears of it.
					if (b.rigidbody == null)
						a.rigidbody.velocity = Vector3.zero;
					if (a.rigidbody == null)
						b.rigidbody.velocity = Vector3.zero;
					Engine.Message(a.gameObject, "OnCollisionEnter", new Collision(b));
					Engine.Message(b.gameObject, "OnCollisionEnter", new Collision(a));
				}
			}
		}
	}
}
