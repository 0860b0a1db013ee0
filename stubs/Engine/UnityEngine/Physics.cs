// Stand-in for Unity's Physics raycasts with Ray, RaycastHit and the colliders: a ray is tested against the box of each enabled BoxCollider on an active scene object.
using System;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool enabled { get; set; } = true;
	}

	// A box of the given size around center, in the object's local space (so moved, turned and scaled with it).
	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; } = Vector3.zero;

		public Vector3 size { get; set; } = Vector3.one;
	}

	// Has no mesh here, so raycasts never hit it.
	public class MeshCollider : Collider { }

	public struct Ray
	{
		Vector3 o, d;

		public Ray(Vector3 origin, Vector3 direction)
		{
			o = origin;
			d = direction.normalized;
		}

		public Vector3 origin { get { return o; } set { o = value; } }

		public Vector3 direction { get { return d; } set { d = value.normalized; } }

		public Vector3 GetPoint(float distance) { return o + d * distance; }
	}

	public struct RaycastHit
	{
		public Vector3 point { get; set; }

		public float distance { get; set; }

		public Collider collider { get; set; }

		public Transform transform { get { return collider == null ? null : collider.transform; } }
	}

	public static class Physics
	{
		// The nearest box the ray meets within maxDistance; a ray starting inside a box does not hit that box.
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance = float.PositiveInfinity)
		{
			hitInfo = new RaycastHit();
			bool found = false;
			foreach (GameObject go in FrameLoop.SceneObjects())
			{
				if (go.destroyed || !go.activeInHierarchy) continue;
				foreach (BoxCollider box in go.GetComponents<BoxCollider>())
				{
					float t;
					if (!box.enabled || !Hit(box, ray, out t) || t > maxDistance || (found && t >= hitInfo.distance)) continue;
					found = true;
					hitInfo = new RaycastHit { point = ray.GetPoint(t), distance = t, collider = box };
				}
			}
			return found;
		}

		// Takes the ray into the box's local space (where the ray's parameter is unchanged) and clips it by the three slabs.
		static bool Hit(BoxCollider box, Ray ray, out float hit)
		{
			Transform tr = box.transform;
			Quaternion r = tr.rotation;
			Quaternion inv = new Quaternion(-r.x, -r.y, -r.z, r.w);
			Vector3 s = tr.LossyScale;
			Vector3 o = inv * (ray.origin - tr.position), d = inv * ray.direction;
			float[] lo = { o.x, o.y, o.z }, ld = { d.x, d.y, d.z }, sc = { s.x, s.y, s.z };
			float[] c = { box.center.x, box.center.y, box.center.z }, half = { box.size.x / 2, box.size.y / 2, box.size.z / 2 };
			float near = 0, far = float.PositiveInfinity;
			hit = 0;
			for (int i = 0; i < 3; i++)
			{
				if (sc[i] == 0) return false;
				float p = lo[i] / sc[i], v = ld[i] / sc[i], min = c[i] - Math.Abs(half[i]), max = c[i] + Math.Abs(half[i]);
				if (v == 0)
				{
					if (p < min || p > max) return false;
					continue;
				}
				float t1 = (min - p) / v, t2 = (max - p) / v;
				near = Math.Max(near, Math.Min(t1, t2));
				far = Math.Min(far, Math.Max(t1, t2));
				if (near > far) return false;
			}
			hit = near;
			return near > 0;
		}
	}
}
