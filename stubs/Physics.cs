// Stand-in for the Unity engine's physics: a ray hits the object the host tapped this frame, or else
// the one last tapped, where the pointer stays.
namespace UnityEngine
{
	public struct Ray
	{
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public static class Physics
	{
		// Hits the object tapped this frame, or else the one last tapped, when it is active in the
		// hierarchy and has a Collider.
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			GameObject go = Engine.tapping ? Engine.tapHit : Engine.pointer;
			if (go == null || go.destroyed || !go.activeInHierarchy || go.GetComponent<Collider> () == null)
				return false;
			hit.transform = go.transform;
			return true;
		}

		public static bool Raycast (Ray ray, out RaycastHit hit, float distance)
		{
			return Raycast (ray, out hit);
		}
	}

	public class Collider : Component
	{
	}

	public class Collision
	{
	}

	public enum RigidbodyConstraints
	{
		None = 0,
		FreezePosition = 14,
		FreezeRotation = 112
	}

	public class Rigidbody : Component
	{
		public RigidbodyConstraints constraints;
		public Vector3 velocity;
	}
}
