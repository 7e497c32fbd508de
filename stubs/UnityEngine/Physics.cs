// Stand-in for the Unity engine (not the engine): colliders as boxes around their object's position, rigidbodies
// that keep a velocity, and geometric ray, line and sphere queries. No gravity, no motion, no contacts: the host
// delivers collision and trigger events with SendMessage.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Collider : Component
	{
		// The box's full size, centred on the object's position (host's setting).
		public Vector3 size = new Vector3(1f, 1f, 1f);
		internal Vector3 min { get { return transform.position - size * 0.5f; } }
		internal Vector3 max { get { return transform.position + size * 0.5f; } }
	}

	public enum ForceMode { VelocityChange = 2 }

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1f;
		public void AddForce(Vector3 force, ForceMode mode) { velocity = velocity + force; }
		/// <summary>
		/// Sets velocity at once to force divided by mass and ignores the position and the time
		/// step, unlike Unity, whose default Force mode spreads the force over a physics step and
		/// also adds torque about that point.
		/// </summary>
		public void AddForceAtPosition(Vector3 force, Vector3 position) { velocity = velocity + force * (1f / mass); }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; internal set; }
		public Vector3 normal { get; internal set; }
		public float distance { get; internal set; }
		public Collider collider { get; internal set; }
		public Transform transform { get { return collider.transform; } }
		/// <summary>
		/// Looks only on the collider's own object in this stub, unlike Unity, which also gives a
		/// rigidbody attached on a parent.
		/// </summary>
		public Rigidbody rigidbody { get { return collider.GetComponent<Rigidbody>(); } }
	}

	public struct ContactPoint
	{
		public Vector3 point;
		public Vector3 normal;
		public Collider otherCollider;
	}

	public class Collision
	{
		public ContactPoint[] contacts = new ContactPoint[0];
		public Transform transform;
		public GameObject gameObject;
	}

	public class ControllerColliderHit
	{
		public GameObject gameObject;
	}

	public static class LayerMask
	{
		/// <summary>
		/// Layer names come from this fixed table in this stub, not from the project's layer
		/// settings as in Unity.
		/// </summary>
		static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "", "Shootable" };
		public static int GetMask(params string[] layerNames)
		{
			int mask = 0;
			foreach (string n in layerNames) { int i = Array.IndexOf(names, n); if (i >= 0) mask |= 1 << i; }
			return mask;
		}
	}

	public static class Physics
	{
		const int DefaultMask = ~(1 << 2);
		/// <summary>
		/// Fixed value with no setter in this stub, unlike Unity, where gravity can be set.
		/// </summary>
		public static Vector3 gravity { get { return new Vector3(0f, -9.81f, 0f); } }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, DefaultMask); }
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float distance, int layerMask) { return Raycast(ray.origin, ray.direction, out hitInfo, distance, layerMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo) { return Linecast(start, end, out hitInfo, DefaultMask); }
		public static bool Linecast(Vector3 start, Vector3 end, out RaycastHit hitInfo, int layerMask)
		{
			return Raycast(start, end - start, out hitInfo, (end - start).magnitude, layerMask);
		}

		// The nearest box on the mask's layers that the ray enters within distance; a box holding the start is skipped.
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float distance, int layerMask)
		{
			hitInfo = new RaycastHit();
			Vector3 d = direction.normalized;
			bool found = false;
			foreach (Collider c in Colliders())
			{
				if ((layerMask & 1 << c.gameObject.layer) == 0) continue;
				float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
				float[] lo = { c.min.x, c.min.y, c.min.z }, hi = { c.max.x, c.max.y, c.max.z };
				float enter = float.NegativeInfinity, exit = float.PositiveInfinity;
				int axis = -1;
				for (int i = 0; i < 3; i++)
				{
					if (Math.Abs(v[i]) < 1e-9f) { if (o[i] < lo[i] || o[i] > hi[i]) exit = -1f; continue; }
					float t1 = (lo[i] - o[i]) / v[i], t2 = (hi[i] - o[i]) / v[i];
					if (Math.Min(t1, t2) > enter) { enter = Math.Min(t1, t2); axis = i; }
					exit = Math.Min(exit, Math.Max(t1, t2));
				}
				if (axis < 0 || enter < 0f || enter > exit || enter > distance || found && enter >= hitInfo.distance) continue;
				float[] n = new float[3];
				n[axis] = v[axis] > 0f ? -1f : 1f;
				hitInfo = new RaycastHit { point = origin + d * enter, normal = new Vector3(n[0], n[1], n[2]), distance = enter, collider = c };
				found = true;
			}
			return found;
		}

		// Colliders whose box comes within radius of position.
		public static Collider[] OverlapSphere(Vector3 position, float radius)
		{
			return Colliders().FindAll(c =>
			{
				Vector3 lo = c.min, hi = c.max;
				Vector3 p = new Vector3(Mathf.Clamp(position.x, lo.x, hi.x), Mathf.Clamp(position.y, lo.y, hi.y), Mathf.Clamp(position.z, lo.z, hi.z));
				return Vector3.Distance(p, position) <= radius;
			}).ToArray();
		}

		public static void IgnoreCollision(Collider collider1, Collider collider2) { Host.Ignored.Add((collider1, collider2)); }

		static List<Collider> Colliders()
		{
			var list = new List<Collider>();
			foreach (GameObject go in Host.scene)
				if (go.activeInHierarchy) list.AddRange(go.GetComponents<Collider>());
			return list;
		}
	}
}
