// Stand-in for the Unity engine: physics as data and queries. Nothing is simulated; the host sends the collision and trigger messages.
using System;

namespace UnityEngine
{
	public sealed class Rigidbody : Component
	{
		public Vector3 velocity;
		public bool useGravity = true;
		public bool isKinematic;
		public float mass = 1f;
		// A force acts over one fixed step.
		public void AddForce(Vector3 force) { velocity += force * Time.fixedDeltaTime / mass; }
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
	}

	public sealed class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = Vector3.one;
		// The box's corners in the world, boxed along the axes.
		public override Bounds bounds
		{
			get
			{
				Bounds b = new Bounds(transform.TransformPoint(center), Vector3.zero);
				for (int i = 0; i < 8; i++)
				{
					Vector3 corner = new Vector3((i & 1) == 0 ? -0.5f : 0.5f, (i & 2) == 0 ? -0.5f : 0.5f, (i & 4) == 0 ? -0.5f : 0.5f);
					b.Encapsulate(transform.TransformPoint(center + Vector3.Scale(corner, size)));
				}
				return b;
			}
		}
	}

	public enum CollisionFlags { None = 0, Sides = 1, Above = 2, Below = 4 }

	// The engine's default capsule: 2 high round its pivot, so the feet are 1 below it.
	public sealed class CharacterController : Collider
	{
		public override Bounds bounds { get { return new Bounds(transform.position, new Vector3(1, 2, 1)); } }

		// Moves, and stands a downward move on the top of a solid collider under the feet.
		public CollisionFlags Move(Vector3 motion)
		{
			Vector3 from = transform.position, to = from + motion;
			float feet = from.y - 1f, ground = float.NegativeInfinity;
			if (motion.y < 0)
			{
				foreach (Collider c in Scene.Live<Collider>())
				{
					if (c.isTrigger || c.transform.IsChildOf(transform)) continue;
					Bounds b = c.bounds;
					if (to.x < b.min.x || to.x > b.max.x || to.z < b.min.z || to.z > b.max.z) continue;
					if (b.max.y <= feet + 1e-4f && b.max.y >= to.y - 1f) ground = Math.Max(ground, b.max.y);
				}
			}
			if (ground > float.NegativeInfinity) to.y = ground + 1f;
			transform.position = to;
			return ground > float.NegativeInfinity ? CollisionFlags.Below : CollisionFlags.None;
		}
	}

	public struct ContactPoint
	{
		public Vector3 point;
	}

	public class Collision
	{
		public Collider collider { get; private set; }
		public GameObject gameObject { get { return collider.gameObject; } }
		public ContactPoint[] contacts { get; private set; }
		// What the physics engine hands a script when it touches the other collider.
		public Collision(Collider other)
		{
			collider = other;
			contacts = new ContactPoint[0];
		}
	}

	public struct RaycastHit
	{
		public Vector3 point;
		public float distance;
	}

	public static class Physics
	{
		// The nearest collider on the masked layers that the ray enters within the distance.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			bool hit = false;
			foreach (Collider c in Scene.Live<Collider>())
			{
				if ((layerMask & (1 << c.gameObject.layer)) == 0) continue;
				Bounds b = c.bounds;
				float near = 0, far = distance;
				for (int i = 0; i < 3 && near <= far; i++)
				{
					float o = i == 0 ? ray.origin.x : i == 1 ? ray.origin.y : ray.origin.z;
					float d = i == 0 ? ray.direction.x : i == 1 ? ray.direction.y : ray.direction.z;
					float lo = i == 0 ? b.min.x : i == 1 ? b.min.y : b.min.z;
					float hi = i == 0 ? b.max.x : i == 1 ? b.max.y : b.max.z;
					if (Math.Abs(d) < 1e-8f) { if (o < lo || o > hi) near = float.PositiveInfinity; continue; }
					float t1 = (lo - o) / d, t2 = (hi - o) / d;
					near = Math.Max(near, Math.Min(t1, t2));
					far = Math.Min(far, Math.Max(t1, t2));
				}
				if (near > far || (hit && near >= hitInfo.distance)) continue;
				hit = true;
				hitInfo = new RaycastHit { point = ray.origin + ray.direction * near, distance = near };
			}
			return hit;
		}
	}

	public static class LayerMask
	{
		// The project's layer names, by layer number; the host adds its own.
		public static string[] layerNames = new string[32];
		static LayerMask()
		{
			layerNames[0] = "Default";
			layerNames[1] = "TransparentFX";
			layerNames[2] = "Ignore Raycast";
			layerNames[4] = "Water";
		}
		public static int NameToLayer(string layerName) { return Array.IndexOf(layerNames, layerName); }
	}
}
