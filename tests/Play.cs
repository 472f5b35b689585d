using System;
using System.IO;
using UnityEngine;
using Xunit;

// The tests share the engine's static state: one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts the example's scenes from a fresh PlayerPrefs file and plays them with the example's commands.
/// </summary>
public static class Play
{
	static readonly string prefsFile = Path.Combine (Path.GetTempPath (), "game-tests-playerprefs.txt");
	static bool registered;
	static StringWriter output = new StringWriter ();

	/// <summary>Fresh prefs (set as given before the scene loads), fresh services, scene n started.</summary>
	public static void Start (int scene, params object[] prefs)
	{
		if (!registered) {
			Scenes.Register ();
			registered = true;
		}
		Engine.Reset (prefsFile);
		for (int i = 0; i < prefs.Length; i += 2)
			PlayerPrefs.SetInt ((string)prefs [i], (int)prefs [i + 1]);
		PlayGameServices.signOut ();
		PlayGameServices.Unlocked.Clear ();
		PlayGameServices.Scores.Clear ();
		Unibiller.AnswerPaidInTests (false);
		Load (scene);
	}

	/// <summary>A second start of the game: the same PlayerPrefs file, nothing else kept.</summary>
	public static void Restart (int scene)
	{
		Engine.Reset (prefsFile, true);
		Load (scene);
	}

	static void Load (int scene)
	{
		output = new StringWriter ();
		Console.SetOut (output);
		Engine.Load (scene);
		Run ("wait 1");
	}

	public static void Run (params string[] commands)
	{
		foreach (string command in commands) {
			int before = Output.Length;
			Program.Run (command);
			Assert.DoesNotContain ("error: ", Output.Substring (before));
		}
	}

	public static string Output { get { return output.ToString (); } }

	public static SaveScore Save { get { return SaveScore.Instance; } }

	public static GameObject Obj (string name)
	{
		return Engine.FindAny (name);
	}

	public static T Get<T> (string name) where T : Component
	{
		return Obj (name).GetComponent<T> ();
	}

	public static float Alpha (string name)
	{
		return Get<UITexture> (name).color.a;
	}
}
