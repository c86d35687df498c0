// Stand-in for the Unity engine, not the engine: simple box physics. 3D boxes answer rays (the
// buttons), 2D boxes answer line casts and tell of overlaps (the game world).
using System;

namespace UnityEngine
{
	public struct Ray
	{
		public Vector3 origin, direction;

		public Ray(Vector3 origin, Vector3 direction)
		{
			this.origin = origin;
			this.direction = direction;
		}
	}

	public struct RaycastHit
	{
		public Transform transform { get; internal set; }
	}

	public struct RaycastHit2D
	{
		public Collider2D collider { get; internal set; }

		public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
	}

	public class Collider : Component
	{
	}

	public class BoxCollider : Collider
	{
		public Vector3 size { get; set; } = new Vector3(1, 1, 1);
	}

	public class Collider2D : Behaviour
	{
		public bool isTrigger { get; set; }
	}

	public class BoxCollider2D : Collider2D
	{
		public Vector2 size { get; set; } = new Vector2(1, 1);

		internal float MinX => transform.position.x - size.x / 2;
		internal float MaxX => transform.position.x + size.x / 2;
		internal float MinY => transform.position.y - size.y / 2;
		internal float MaxY => transform.position.y + size.y / 2;

		internal bool Overlaps(BoxCollider2D other) =>
			MinX < other.MaxX && other.MinX < MaxX && MinY < other.MaxY && other.MinY < MaxY;
	}

	public class Collision2D
	{
	}

	public static class LayerMask
	{
		public static int NameToLayer(string layerName) => Array.IndexOf(Engine.layers, layerName);
	}

	public static class Physics
	{
		/// <summary>The nearest active 3D box that the ray enters within maxDistance.</summary>
		public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit();
			float nearest = maxDistance;
			foreach (BoxCollider box in Engine.ActiveComponents<BoxCollider>()) {
				Vector3 center = box.transform.position;
				float enter = 0, leave = maxDistance;
				if (Slab(ray.origin.x, ray.direction.x, center.x, box.size.x, ref enter, ref leave)
					&& Slab(ray.origin.y, ray.direction.y, center.y, box.size.y, ref enter, ref leave)
					&& Slab(ray.origin.z, ray.direction.z, center.z, box.size.z, ref enter, ref leave)
					&& enter <= nearest) {
					nearest = enter;
					hitInfo.transform = box.transform;
				}
			}
			return hitInfo.transform != null;
		}

		// Narrows [enter, leave] to where the line start + t * direction lies within one axis of a box.
		internal static bool Slab(float start, float direction, float center, float size, ref float enter, ref float leave)
		{
			float min = center - size / 2, max = center + size / 2;
			if (direction == 0)
				return start >= min && start <= max;
			float t1 = (min - start) / direction, t2 = (max - start) / direction;
			enter = Math.Max(enter, Math.Min(t1, t2));
			leave = Math.Min(leave, Math.Max(t1, t2));
			return enter <= leave;
		}
	}

	public static class Physics2D
	{
		/// <summary>The first active 2D box, on a layer in layerMask, that the segment crosses.</summary>
		public static RaycastHit2D Linecast(Vector2 start, Vector2 end, int layerMask)
		{
			var hit = new RaycastHit2D();
			float nearest = 1;
			foreach (BoxCollider2D box in Engine.ActiveComponents<BoxCollider2D>()) {
				if (!box.enabled || (layerMask & (1 << box.gameObject.layer)) == 0)
					continue;
				float enter = 0, leave = 1;
				Vector3 center = box.transform.position;
				if (Physics.Slab(start.x, end.x - start.x, center.x, box.size.x, ref enter, ref leave)
					&& Physics.Slab(start.y, end.y - start.y, center.y, box.size.y, ref enter, ref leave)
					&& enter <= nearest) {
					nearest = enter;
					hit.collider = box;
				}
			}
			return hit;
		}
	}
}
