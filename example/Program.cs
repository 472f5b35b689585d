// The start: registers the scenes, loads the menu (or the scene number given) and runs frames for the
// typed commands, one a line, until quit, Application.Quit or the end of the input.
using System;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
	public static int Main (string[] args)
	{
		// Scenes must be registered first, since the load below picks its scene by number.
		Scenes.Register ();
		// A first argument that is not a whole number makes int.Parse throw here, before any frame
		// runs and outside Run's catch.
		Engine.Load (args.Length > 0 ? int.Parse (args [0]) : Constants.MENU_SCREEN_SCENE_NUMBER);
		// One frame, so the loaded scene's objects are running before the first typed command.
		Run ("wait 1");
		string line;
		// Stops on end of input (ReadLine gives null), on a quit request, or when Run returns
		// false.
		while (!Engine.QuitRequested && (line = Console.ReadLine ()) != null)
			if (!Run (line))
				break;
		return 0;
	}

	/// <summary>Runs one typed command and at least one frame; false once the game should stop.</summary>
	public static bool Run (string line)
	{
		// Splits at the first space only, so a name with spaces stays whole in arg: "tap UI Root"
		// gives "tap" and "UI Root". An empty line gives one empty word and still runs a frame.
		string[] words = line.Trim ().Split (new[] { ' ' }, 2);
		string arg = words.Length > 1 ? words [1].Trim () : "";
		// Every command, an unknown one included, advances at least this one frame.
		int frames = 1;
		// Work set here runs only after the frames, so it sees their results.
		Action after = null;
		try {
			switch (words [0]) {
			case "":
				break;
			case "quit":
				return false;
			case "tap":
				GameObject tapped = Engine.FindAny (arg);
				if (tapped == null)
					Console.WriteLine ("nothing named " + arg + ": the tap hits nothing");
				Engine.Tap (tapped);
				break;
			case "key":
				// The name must match a KeyCode member exactly; any other text makes Enum.Parse
				// throw, and the catch below reports it.
				Engine.Press ((KeyCode)Enum.Parse (typeof(KeyCode), arg));
				break;
			case "wait":
				// "wait 0" or a negative count still runs one frame. "wait" alone makes int.Parse
				// throw, so no frame runs.
				frames = Math.Max (1, int.Parse (arg));
				break;
			case "enter":
			case "exit":
				// Outside Level1 there is no "Car", so this throws after the target is found and
				// nothing is sent.
				Engine.Send (Find (arg), words [0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", GameObject.Find ("Car").GetComponent<Collider> ());
				break;
			case "crash":
				Engine.Send (GameObject.Find ("Car"), "OnCollisionEnter", new Collision ());
				break;
			case "move":
				string[] xyz = arg.Split (' ');
				int n = xyz.Length;
				// The last three words are x, y and z, and the rest is the name: "move UI Root 1
				// 2.5 3" moves "UI Root" to (1, 2.5, 3). Fewer than three words makes the Join
				// index negative, so it throws.
				Find (string.Join (" ", xyz, 0, n - 3)).transform.position = new Vector3 (Number (xyz [n - 3]), Number (xyz [n - 2]), Number (xyz [n - 1]));
				break;
			case "slide":
				int space = arg.LastIndexOf (' ');
				// With no space, LastIndexOf gives -1 and Substring throws.
				Find (arg.Substring (0, space)).GetComponent<UISlider> ().value = Number (arg.Substring (space + 1));
				break;
			case "show":
				GameObject shown = Find (arg);
				after = () => Show (shown);
				break;
			case "prefs":
				after = () => {
					foreach (string pref in PlayerPrefs.Dump ())
						Console.WriteLine ("  " + pref);
				};
				break;
			case "load":
				Application.LoadLevel (int.Parse (arg));
				break;
			default:
				Console.WriteLine ("unknown command: " + line + " (tap, key, wait, enter, exit, crash, move, slide, show, prefs, load, quit)");
				break;
			}
			// Stops early if a frame asks to quit.
			for (int i = 0; i < frames && !Engine.QuitRequested; i++)
				Engine.Frame ();
			if (after != null)
				after ();
		} catch (Exception e) {
			// Reports the innermost exception, so one wrapped in another shows its own type and
			// message.
			while (e.InnerException != null)
				e = e.InnerException;
			Console.WriteLine ("error: " + e.GetType ().Name + ": " + e.Message);
		}
		// False when a frame called Application.Quit, which ends Main's loop.
		return !Engine.QuitRequested;
	}

	static float Number (string text)
	{
		// Invariant culture, so "2.5" reads the same under every locale and "2,5" is rejected.
		return float.Parse (text, CultureInfo.InvariantCulture);
	}

	static GameObject Find (string name)
	{
		// Turns "not found" into an exception, so the command stops and Run's catch prints the
		// name.
		GameObject go = Engine.FindAny (name);
		if (go == null)
			throw new ArgumentException ("nothing named " + name);
		return go;
	}

	// Active or not, its label text, its texture alpha, and the public values of its project components.
	static void Show (GameObject go)
	{
		// Printed after the command's frame, so a scene loaded by the previous command has started.
		Console.WriteLine (go.name + ": " + (go.activeInHierarchy ? "active" : "inactive") + " at " + go.transform.position);
		if (go.GetComponent<UILabel> () != null)
			Console.WriteLine ("  text = " + go.GetComponent<UILabel> ().text);
		if (go.GetComponent<UITexture> () != null)
			Console.WriteLine ("  alpha = " + go.GetComponent<UITexture> ().color.a);
		foreach (Component c in Engine.ComponentsOf (go)) {
			// Lists only components whose type is in the same assembly as SaveScore.
			if (c.GetType ().Assembly != typeof(SaveScore).Assembly)
				continue;
			Console.Write ("  " + c.GetType ().Name + ":");
			foreach (FieldInfo f in c.GetType ().GetFields (BindingFlags.Instance | BindingFlags.Public))
				if (f.DeclaringType.Assembly == typeof(SaveScore).Assembly)
					Console.Write (" " + f.Name + "=" + Text (f.GetValue (c)));
			// DeclaredOnly leaves out inherited properties, such as enabled or transform, and
			// prints only the component class's own ones.
			foreach (PropertyInfo p in c.GetType ().GetProperties (BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
				Console.Write (" " + p.Name + "=" + Text (p.GetValue (c)));
			Console.WriteLine ();
		}
	}

	static string Text (object value)
	{
		// Compared after the cast, so UnityEngine.Object's own == decides what counts as null; any
		// other object prints its name.
		if (value is UnityEngine.Object)
			return ((UnityEngine.Object)value) == null ? "null" : ((UnityEngine.Object)value).name;
		// Arrays print only their length, for example "[6]".
		if (value is Array)
			return "[" + ((Array)value).Length + "]";
		return value == null ? "null" : value.ToString ();
	}
}
