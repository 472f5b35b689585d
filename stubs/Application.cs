// Stand-in for the Unity engine's Application, Debug, Time, Input, Resources and attributes.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Application
	{
		public static int loadedLevel = -1;
		public static string loadedLevelName = "";

		// Build indexes count from 0: the highest registered scene number plus one.
		public static int levelCount { get { return Engine.SceneCount; } }

		public static void LoadLevel (int index)
		{
			Engine.RequestLoad (index);
		}

		public static AsyncOperation LoadLevelAdditiveAsync (string levelName)
		{
			Debug.Log ("LoadLevelAdditiveAsync: " + levelName);
			return new AsyncOperation ();
		}

		public static void OpenURL (string url)
		{
			Console.WriteLine ("OpenURL: " + url);
		}

		public static void Quit ()
		{
			Console.WriteLine ("Application.Quit");
			Engine.QuitRequested = true;
		}
	}

	public class AsyncOperation
	{
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogError (object message)
		{
			Console.WriteLine ("Error: " + message);
		}
	}

	public static class Time
	{
		public static float deltaTime = 0.02f;
		public static int frameCount;
	}

	public enum KeyCode
	{
		None,
		Escape
	}

	// Input of this frame only: the host's tap or key press.
	public static class Input
	{
		public static Vector3 mousePosition { get { return Vector3.zero; } }

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && Engine.tapping;
		}

		public static bool GetKeyDown (KeyCode key)
		{
			return Engine.keyDown == key;
		}
	}

	public static class Resources
	{
		static readonly Dictionary<string, Object> assets = new Dictionary<string, Object> ();

		/// <summary>For the host: registers an asset; a GameObject leaves the scene and becomes a prefab.</summary>
		public static void Add (string path, Object asset)
		{
			GameObject go = asset as GameObject;
			if (go != null)
				Engine.objects.Remove (go);
			assets [path] = asset;
		}

		public static T Load<T> (string path) where T : Object
		{
			return Load (path, typeof(T)) as T;
		}

		public static Object Load (string path, Type systemTypeInstance)
		{
			Object asset;
			return assets.TryGetValue (path, out asset) && systemTypeInstance.IsInstanceOfType (asset) ? asset : null;
		}
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Field)]
	public class HideInInspector : Attribute
	{
	}

	[AttributeUsage (AttributeTargets.Class)]
	public class ExecuteInEditMode : Attribute
	{
	}
}
