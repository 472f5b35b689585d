// Stand-in for the Unity engine's Component, Behaviour, MonoBehaviour and Transform.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Component : Object
	{
		internal GameObject owner;
		internal bool awoken, started;

		public GameObject gameObject { get { return owner; } internal set { owner = value; name = value.name; } }
		public Transform transform { get { return owner.transform; } }
		public Renderer renderer { get { return owner.renderer; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public Camera camera { get { return owner.camera; } }

		public T GetComponent<T> () where T : Component
		{
			return owner.GetComponent<T> ();
		}

		// This object and its children that are active, as the engine does by default.
		public T[] GetComponentsInChildren<T> () where T : Component
		{
			List<T> found = new List<T> ();
			Collect (owner, found);
			return found.ToArray ();
		}

		static void Collect<T> (GameObject go, List<T> found) where T : Component
		{
			if (!go.activeInHierarchy)
				return;
			foreach (Component c in go.components)
				if (c is T && !c.destroyed)
					found.Add ((T)c);
			foreach (Transform child in go.transform.children)
				Collect (child.gameObject, found);
		}

		internal Component Copy ()
		{
			Component c = (Component)MemberwiseClone ();
			c.awoken = false;
			c.started = false;
			return c;
		}
	}

	public class Behaviour : Component
	{
		bool isEnabled = true;

		public bool enabled {
			get { return isEnabled; }
			// Setting true calls no OnEnable in this stub, unlike Unity, which calls OnEnable when
			// the object is active.
			set {
				if (isEnabled && !value && awoken && gameObject.activeInHierarchy) {
					isEnabled = false;
					Engine.Call (this, "OnDisable");
				}
				isEnabled = value;
			}
		}
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public class Transform : Component
	{
		internal readonly List<Transform> children = new List<Transform> ();
		Transform parentTransform;
		public Vector3 localPosition;
		public Vector3 localEulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);
		public Quaternion rotation = Quaternion.identity;

		// No inherited rotation or scale: the position is the parent's plus the local one.
		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
			set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Transform parent {
			get { return parentTransform; }
			set {
				Vector3 world = position;
				if (parentTransform != null)
					parentTransform.children.Remove (this);
				parentTransform = value;
				if (value != null)
					value.children.Add (this);
				position = world;
			}
		}

		// Looks among the direct children, active or not.
		public Transform Find (string name)
		{
			// A path such as "a/b" finds nothing here, unlike Unity's Transform.Find, which
			// follows the path down.
			foreach (Transform child in children)
				if (child.gameObject.name == name && !child.destroyed)
					return child;
			return null;
		}

		public void LookAt (Vector3 worldPosition)
		{
			// Only localEulerAngles changes; rotation stays as it was, unlike Unity, where LookAt
			// sets the rotation.
			Vector3 d = worldPosition - position;
			float flat = (float)System.Math.Sqrt (d.x * d.x + d.z * d.z);
			localEulerAngles = new Vector3 (-(float)(System.Math.Atan2 (d.y, flat) * 180 / System.Math.PI),
				(float)(System.Math.Atan2 (d.x, d.z) * 180 / System.Math.PI), 0);
		}

		public void Rotate (Vector3 eulerAngles)
		{
			localEulerAngles = localEulerAngles + eulerAngles;
		}
	}
}
