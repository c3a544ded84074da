// Stand-in for Unity's physics (Physics, Ray, RaycastHit, Collider, BoxCollider, Rigidbody, LayerMask). There is no
// physics world: colliders keep their settings and a raycast hits nothing.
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
	}

	public static class Physics
	{
		public static bool Raycast(Ray ray, out RaycastHit hitInfo)
		{
			hitInfo = default(RaycastHit);
			return false;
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
