/*
 * Stand-in for the Unity engine's physics and rendering components (Unity can't run here), plain:
 * colliders are boxes, bodies fall and move by their velocity, are pushed out of solids along the
 * shortest way, and contacts begin, stay and end once a frame. Nothing is rendered; a material
 * only keeps its colours.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum ForceMode
	{
		Impulse
	}

	public class Rigidbody : Component
	{
		public float mass = 1;
		public Vector3 velocity;

		public Vector3 position
		{
			get { return transform.position; }
			set { transform.position = value; }
		}

		public void AddForce(Vector3 force, ForceMode mode)
		{
			velocity += force * (1 / mass);
		}

		public void MovePosition(Vector3 position)
		{
			transform.position = position;
		}
	}

	/// <summary>
	/// A box of the given size, scaled by the transform's localScale.
	/// </summary>
	public class Collider : Component
	{
		public bool isTrigger;
		public Vector3 size = new Vector3(1, 1, 1);

		public Bounds bounds
		{
			get {
				Vector3 scale = transform.localScale;
				Vector3 extents = new Vector3(Math.Abs(size.x * scale.x), Math.Abs(size.y * scale.y), Math.Abs(size.z * scale.z)) * 0.5f;
				return new Bounds { center = transform.position, extents = extents };
			}
		}
	}

	public class Collision
	{
		public Collider collider;
		public GameObject gameObject { get { return collider.gameObject; } }
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class Material : Object
	{
		public Shader shader;
		private Dictionary<string, Color> colors = new Dictionary<string, Color>();

		public Material()
		{
		}

		public Material(Material source)
		{
			shader = source.shader;
			colors = new Dictionary<string, Color>(source.colors);
		}

		public Color color
		{
			get { Color c; return colors.TryGetValue("_Color", out c) ? c : Color.white; }
		}

		public void SetColor(string propertyName, Color color)
		{
			colors[propertyName] = color;
		}
	}

	public class Shader : Object
	{
		public static Shader Find(string name)
		{
			return new Shader { name = name };
		}
	}

	public static class Physics
	{
		private const float gravity = -9.81f;
		private const float tolerance = 0.01f;
		internal static List<Tuple<Collider, Collider>> contacts = new List<Tuple<Collider, Collider>>();

		private static List<Collider> Colliders()
		{
			return Engine.objects.Select(o => o.GetComponent<Collider>()).Where(c => c != null).ToList();
		}

		/// <summary>
		/// Per axis, how far the two boxes overlap; negative where there is a gap.
		/// </summary>
		private static Vector3 Overlap(Collider a, Collider b)
		{
			Bounds first = a.bounds, second = b.bounds;
			Vector3 overlap = first.extents + second.extents;
			for (int i = 0; i < 3; i++) {
				overlap[i] -= Math.Abs(first.center[i] - second.center[i]);
			}
			return overlap;
		}

		/// <summary>
		/// True when the ray meets a solid collider within the distance; a collider that the ray
		/// starts inside is not hit.
		/// </summary>
		public static bool Raycast(Vector3 origin, Vector3 direction, float distance)
		{
			foreach (Collider collider in Colliders().Where(c => !c.isTrigger)) {
				Bounds box = collider.bounds;
				float near = 0, far = distance;
				bool inside = true;
				for (int i = 0; i < 3; i++) {
					float min = box.center[i] - box.extents[i], max = box.center[i] + box.extents[i];
					inside &= origin[i] > min && origin[i] < max;
					if (direction[i] == 0) {
						if (origin[i] < min || origin[i] > max) {
							far = -1;
						}
					} else {
						float t1 = (min - origin[i]) / direction[i], t2 = (max - origin[i]) / direction[i];
						near = Math.Max(near, Math.Min(t1, t2));
						far = Math.Min(far, Math.Max(t1, t2));
					}
				}
				if (!inside && near <= far) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// The physics step, after FixedUpdate: gravity and velocity move each body, solids push
		/// it back out, then each contact's messages go to the scripts of both objects.
		/// </summary>
		internal static void Step()
		{
			List<Collider> colliders = Colliders();
			foreach (Rigidbody body in Engine.objects.Select(o => o.rigidbody).Where(b => b != null).ToList()) {
				body.velocity += new Vector3(0, gravity * Time.fixedDeltaTime, 0);
				body.position += body.velocity * Time.fixedDeltaTime;
				Collider own = body.collider;
				if (own == null) {
					continue;
				}
				foreach (Collider other in colliders.Where(c => c != own && !c.isTrigger)) {
					Vector3 overlap = Overlap(own, other);
					int axis = 0;
					for (int i = 1; i < 3; i++) {
						axis = overlap[i] < overlap[axis] ? i : axis;
					}
					if (overlap[axis] > 0) {
						Vector3 position = body.position, velocity = body.velocity;
						position[axis] += own.transform.position[axis] < other.transform.position[axis] ? -overlap[axis] : overlap[axis];
						velocity[axis] = 0;
						body.position = position;
						body.velocity = velocity;
					}
				}
			}
			List<Tuple<Collider, Collider>> touching = new List<Tuple<Collider, Collider>>();
			foreach (Collider own in colliders.Where(c => c.rigidbody != null)) {
				foreach (Collider other in colliders.Where(c => c != own && !touching.Contains(Tuple.Create(c, own)))) {
					Vector3 overlap = Overlap(own, other);
					float least = Math.Min(overlap.x, Math.Min(overlap.y, overlap.z));
					if (own.isTrigger || other.isTrigger ? least > 0 : least > -tolerance) {
						touching.Add(Tuple.Create(own, other));
					}
				}
			}
			foreach (Tuple<Collider, Collider> pair in touching) {
				Contact(pair, contacts.Contains(pair) ? "Stay" : "Enter");
			}
			foreach (Tuple<Collider, Collider> pair in contacts.Except(touching).ToList()) {
				Contact(pair, "Exit");
			}
			contacts = touching;
		}

		private static void Contact(Tuple<Collider, Collider> pair, string phase)
		{
			if (pair.Item1.isTrigger || pair.Item2.isTrigger) {
				Engine.SendMessage(pair.Item1.gameObject, "OnTrigger" + phase, pair.Item2);
				Engine.SendMessage(pair.Item2.gameObject, "OnTrigger" + phase, pair.Item1);
			} else {
				Engine.SendMessage(pair.Item1.gameObject, "OnCollision" + phase, new Collision { collider = pair.Item2 });
				Engine.SendMessage(pair.Item2.gameObject, "OnCollision" + phase, new Collision { collider = pair.Item1 });
			}
		}
	}
}
