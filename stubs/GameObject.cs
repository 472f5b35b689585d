// Stand-in for the Unity engine's GameObject: components, activity, Find.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component> ();
		internal bool active = true;
		internal bool keepOnLoad;
		public string tag = "Untagged";

		public GameObject (string name, params Type[] components)
		{
			this.name = name;
			this.components.Add (new Transform { gameObject = this });
			Engine.objects.Add (this);
			foreach (Type t in components)
				AddComponent (t);
		}

		public Transform transform { get { return (Transform)components [0]; } }
		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy {
			get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		public Camera camera { get { return GetComponent<Camera> (); } }
		public Renderer renderer { get { return GetComponent<Renderer> (); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody> (); } }

		public void SetActive (bool value)
		{
			if (value == active)
				return;
			bool was = activeInHierarchy;
			active = value;
			if (!was && activeInHierarchy)
				Engine.AwakeTree (this);
			else if (was && !activeInHierarchy)
				Engine.DisableTree (this);
		}

		public T GetComponent<T> () where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed)
					return (T)c;
			return null;
		}

		public T AddComponent<T> () where T : Component
		{
			return (T)AddComponent (typeof(T));
		}

		public Component AddComponent (Type type)
		{
			Component c = (Component)Activator.CreateInstance (type);
			c.gameObject = this;
			components.Add (c);
			if (!Engine.loading && activeInHierarchy)
				Engine.Awake (c);
			return c;
		}

		// The oldest object of that name that is active in the hierarchy.
		public static GameObject Find (string name)
		{
			foreach (GameObject go in Engine.objects)
				if (go.name == name && !go.destroyed && go.activeInHierarchy)
					return go;
			return null;
		}
	}
}
