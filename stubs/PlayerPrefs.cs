// Stand-in for the Unity engine's PlayerPrefs: ints and strings kept in a file, named by the
// environment variable PLAYERPREFS_FILE (a file in the temp folder otherwise), so that a second start
// sees the first one's values.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		static readonly SortedDictionary<string, string> values = new SortedDictionary<string, string> ();
		static string file;

		static void Ensure ()
		{
			if (file == null)
				Open (Environment.GetEnvironmentVariable ("PLAYERPREFS_FILE")
					?? Path.Combine (Path.GetTempPath (), "unity-standin-playerprefs.txt"), false);
		}

		// Each line: key, tab, i or s, tab, value.
		internal static void Open (string path, bool fresh)
		{
			file = path;
			values.Clear ();
			if (fresh)
				File.Delete (path);
			else if (File.Exists (path))
				foreach (string line in File.ReadAllLines (path)) {
					int tab = line.IndexOf ('\t');
					if (tab > 0)
						values [line.Substring (0, tab)] = line.Substring (tab + 1);
				}
		}

		public static int GetInt (string key)
		{
			Ensure ();
			string v;
			return values.TryGetValue (key, out v) && v.StartsWith ("i\t") ? int.Parse (v.Substring (2)) : 0;
		}

		public static string GetString (string key)
		{
			Ensure ();
			string v;
			return values.TryGetValue (key, out v) && v.StartsWith ("s\t") ? v.Substring (2) : "";
		}

		public static void SetInt (string key, int value)
		{
			Set (key, "i\t" + value);
		}

		public static void SetString (string key, string value)
		{
			Set (key, "s\t" + value);
		}

		public static bool HasKey (string key)
		{
			Ensure ();
			return values.ContainsKey (key);
		}

		public static void Save ()
		{
			Ensure ();
			List<string> lines = new List<string> ();
			foreach (KeyValuePair<string, string> pair in values)
				lines.Add (pair.Key + "\t" + pair.Value);
			File.WriteAllLines (file, lines);
		}

		/// <summary>Every key and value, for the host to print.</summary>
		public static IEnumerable<string> Dump ()
		{
			Ensure ();
			foreach (KeyValuePair<string, string> pair in values)
				yield return pair.Key + " = " + pair.Value.Substring (2);
		}

		// Written as it changes, so the values outlive the process however it ends.
		static void Set (string key, string value)
		{
			Ensure ();
			string old;
			if (values.TryGetValue (key, out old) && old == value)
				return;
			values [key] = value;
			Save ();
		}
	}
}
