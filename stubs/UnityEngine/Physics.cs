// Stand-in for the Unity engine (not the engine): box colliders, raycasts and rigidbodies.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		// Distance along a unit ray to where it enters this collider, or null.
		internal virtual float? Enter(Vector3 origin, Vector3 direction) { return null; }
	}

	// An axis-aligned box, center and size, that moves with its object.
	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);

		internal override float? Enter(Vector3 origin, Vector3 direction)
		{
			Vector3 c = transform.position + center;
			float[] o = { origin.x, origin.y, origin.z }, d = { direction.x, direction.y, direction.z };
			float[] min = { c.x - size.x / 2, c.y - size.y / 2, c.z - size.z / 2 };
			float[] max = { c.x + size.x / 2, c.y + size.y / 2, c.z + size.z / 2 };
			float near = float.NegativeInfinity, far = float.PositiveInfinity;
			for (int i = 0; i < 3; i++)
			{
				if (d[i] == 0)
				{
					if (o[i] < min[i] || o[i] > max[i]) return null;
					continue;
				}
				float t1 = (min[i] - o[i]) / d[i], t2 = (max[i] - o[i]) / d[i];
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
			}
			// A ray that starts inside the box (near < 0) does not hit it.
			if (near > far || near < 0) return null;
			return near;
		}
	}

	public struct RaycastHit
	{
		public float distance;
		public Collider collider;
	}

	public static class Physics
	{
		public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
		{
			hitInfo = new RaycastHit();
			float length = (float)Math.Sqrt(direction.x * direction.x + direction.y * direction.y + direction.z * direction.z);
			if (length == 0) return false;
			Vector3 unit = direction * (1 / length);
			bool found = false;
			foreach (GameObject o in Engine.objects.ToArray())
			{
				if (!o.activeInHierarchy || (layerMask & (1 << o.layer)) == 0) continue;
				foreach (Component component in o.components)
				{
					Collider collider = component as Collider;
					float? t = collider == null ? null : collider.Enter(origin, unit);
					if (t != null && t.Value <= maxDistance && (!found || t.Value < hitInfo.distance))
					{
						hitInfo.distance = t.Value;
						hitInfo.collider = collider;
						found = true;
					}
				}
			}
			return found;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public Vector3 angularVelocity;
	}

	public static class Debug
	{
		// Draws nothing here.
		public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
	}
}
