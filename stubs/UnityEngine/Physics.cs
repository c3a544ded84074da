// Stand-in for Unity's physics (Physics, Ray, RaycastHit, Collider, BoxCollider, Rigidbody, LayerMask). There is no
// physics simulation: a raycast hits the nearest enabled box collider on an active object that the ray enters (boxes
// are taken in world space by the corners their transform gives; a collider of another shape is never hit).
namespace UnityEngine
{
	public struct Ray
	{
		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}

		public Vector3 origin { get; set; }

		public Vector3 direction { get; set; }
	}

	public struct RaycastHit
	{
		public Collider collider { get; internal set; }

		public Vector3 point { get; internal set; }

		public float distance { get; internal set; }
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			foreach (Object o in Engine.LiveObjects(typeof(BoxCollider)))
			{
				BoxCollider box = (BoxCollider)o;
				float distance;
				if (box.enabled && box.Enter(ray, out distance) && (hitInfo.collider == null || distance < hitInfo.distance))
					hitInfo = new RaycastHit { collider = box, distance = distance, point = ray.origin + ray.direction * distance };
			}
			return hitInfo.collider != null;
		}
	}

	public class Collider : Component
	{
		public bool enabled { get; set; } = true;

		public bool isTrigger { get; set; }
	}

	public class BoxCollider : Collider
	{
		public Vector3 center { get; set; }

		public Vector3 size { get; set; } = new Vector3(1f, 1f, 1f);

		// The distance along the ray at which it enters the box (slab test on the box's world-space bounds); a ray that
		// starts inside the box does not hit it, as in Unity.
		static float At(Vector3 v, int axis)
		{
			return axis == 0 ? v.x : axis == 1 ? v.y : v.z;
		}

		internal bool Enter(Ray ray, out float distance)
		{
			Matrix4x4 m = transform.localToWorldMatrix;
			float[] min = { float.MaxValue, float.MaxValue, float.MaxValue }, max = { float.MinValue, float.MinValue, float.MinValue };
			for (int i = 0; i < 8; i++)
			{
				Vector3 corner = m.MultiplyPoint3x4(center + Vector3.Scale(size * 0.5f,
					new Vector3((i & 1) == 0 ? -1f : 1f, (i & 2) == 0 ? -1f : 1f, (i & 4) == 0 ? -1f : 1f)));
				for (int a = 0; a < 3; a++)
				{
					min[a] = Mathf.Min(min[a], At(corner, a));
					max[a] = Mathf.Max(max[a], At(corner, a));
				}
			}
			float enter = float.MinValue, exit = float.MaxValue;
			distance = 0f;
			for (int a = 0; a < 3; a++)
			{
				float o = At(ray.origin, a), d = At(ray.direction, a);
				if (Mathf.Abs(d) < 1e-9f)
				{
					if (o < min[a] || o > max[a])
						return false;
					continue;
				}
				float t1 = (min[a] - o) / d, t2 = (max[a] - o) / d;
				enter = Mathf.Max(enter, Mathf.Min(t1, t2));
				exit = Mathf.Min(exit, Mathf.Max(t1, t2));
			}
			distance = enter;
			return enter > 0f && enter <= exit;
		}
	}

	public class Rigidbody : Component
	{
	}

	public struct LayerMask
	{
		// Unity's built-in layers; the project's own layer settings are not in the sources, so each other name gets
		// the next free user layer (8-31) the first time it is asked for, as if the settings had listed it.
		static readonly System.Collections.Generic.List<string> layers =
			new System.Collections.Generic.List<string> { "Default", "TransparentFX", "Ignore Raycast", null, "Water", "UI", null, null };

		public static int NameToLayer(string layerName)
		{
			int layer = layers.IndexOf(layerName);
			if (layer < 0 && layerName != null && layers.Count < 32)
			{
				layers.Add(layerName);
				layer = layers.Count - 1;
			}
			return layer;
		}
	}
}
