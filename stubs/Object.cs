// Stand-in for the Unity engine's UnityEngine.Object: names, engine null, Instantiate and Destroy.
namespace UnityEngine
{
	public enum HideFlags
	{
		None,
		HideAndDontSave
	}

	public class Object
	{
		public string name;
		public HideFlags hideFlags;
		internal bool destroyed;

		// A destroyed object equals null and converts to false, as in the engine.
		public static bool operator == (Object a, Object b)
		{
			bool aNull = ReferenceEquals (a, null) || a.destroyed;
			bool bNull = ReferenceEquals (b, null) || b.destroyed;
			if (aNull || bNull)
				return aNull && bNull;
			return ReferenceEquals (a, b);
		}

		public static bool operator != (Object a, Object b)
		{
			return !(a == b);
		}

		public static implicit operator bool (Object o)
		{
			return o != null;
		}

		public override bool Equals (object o)
		{
			return base.Equals (o);
		}

		public override int GetHashCode ()
		{
			return base.GetHashCode ();
		}

		public static Object Instantiate (Object original)
		{
			return Engine.Instantiate ((GameObject)original);
		}

		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			GameObject copy = Engine.Instantiate ((GameObject)original);
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			return copy;
		}

		public static void Destroy (Object o)
		{
			if (o != null)
				Engine.pendingDestroy.Add (o);
		}

		public static void DestroyImmediate (Object o)
		{
			if (o != null)
				Engine.DestroyNow (o);
		}

		public static void DontDestroyOnLoad (Object o)
		{
			GameObject go = o as GameObject ?? ((Component)o).gameObject;
			go.keepOnLoad = true;
		}
	}
}
