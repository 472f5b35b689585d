// The host's scenes: the four scenes of this build, made of the project's real components under the
// names the scripts look up. Art and sound are blank placeholders.
using System;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers the scenes and the Resources the scripts load.</summary>
	public static void Register ()
	{
		// LevelSelection gets only the objects every scene shares.
		Engine.AddScene (Constants.MENU_SCREEN_SCENE_NUMBER, "menu", Menu);
		Engine.AddScene (Constants.LEVEL_SELECTION_SCENE_NUMBER, "LevelSelection", Common);
		Engine.AddScene (Constants.SHOP_SCENE_NUMBER, "Shop", Shop);
		Engine.AddScene (Constants.GAME_LEVEL_1_SCENE_NUMBER, "Level1", Level1);
		// Resources.Add takes a GameObject out of the scene's objects, so these two exist only as
		// prefabs for the scripts to load.
		Resources.Add ("SandPickupPrefab", new GameObject ("SandPickupPrefab"));
		Resources.Add ("ConstructionPart/Floor", new GameObject ("Floor", typeof(Floor)));
	}

	/// <summary>
	/// Components are added before parenting. The stub parent setter keeps the world position, so a
	/// localPosition set later counts from the parent.
	/// </summary>
	static GameObject Make (string name, GameObject parent, params Type[] components)
	{
		GameObject go = new GameObject (name, components);
		if (parent != null)
			go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// The object is built with its components, then switched off, so the scene starts with it
	/// inactive.
	/// </summary>
	static GameObject Hidden (string name, GameObject parent, params Type[] components)
	{
		GameObject go = Make (name, parent, components);
		go.SetActive (false);
		return go;
	}

	/// <summary>
	/// A Collider is all a button needs: taps are matched by the name of the object a raycast hits,
	/// as in LevelComplete.Update.
	/// </summary>
	static GameObject Button (string name, GameObject parent = null)
	{
		return Make (name, parent, typeof(Collider));
	}

	static GameObject Label (string name, GameObject parent = null)
	{
		return Make (name, parent, typeof(UILabel));
	}

	static GameObject Texture (string name, GameObject parent = null)
	{
		return Make (name, parent, typeof(UITexture));
	}

	/// <summary>
	/// Gives the object its own material, for scripts that change its colour, such as the parking
	/// spots' alpha.
	/// </summary>
	static GameObject Drawn (string name, GameObject parent, params Type[] components)
	{
		GameObject go = Make (name, parent, components);
		go.AddComponent<Renderer> ().material = new Material ();
		return go;
	}

	// Sets a field the scene would have serialized, private ones included.
	static void Set (object target, string field, object value)
	{
		// GetField searches only the runtime type, so a misspelled name or a private field of a
		// base class gives null and SetValue throws while the scene is built.
		target.GetType ().GetField (field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue (target, value);
	}

	// Every scene: the persistent objects, the cameras and the loading screen.
	static void Common ()
	{
		// Each scene brings its own copy. SaveScore.Awake destroys a later copy's whole object,
		// Analytics with it, and UnibillManager hooks its purchase handlers only once through its
		// static flag.
		Make ("SaveScore", null, typeof(SaveScore), typeof(Analytics), typeof(UnibillManager));
		GoogleScript google = Make ("GoogleGamesManager", null).AddComponent<GoogleScript> ();
		GoogleScript.GoogleServicesSet codes = new GoogleScript.GoogleServicesSet ();
		// Each public field gets its own name as its value, so every code read later is a
		// non-empty string. Every public field must be a string, or SetValue throws.
		foreach (FieldInfo f in codes.GetType ().GetFields ())
			f.SetValue (codes, f.Name);
		Set (google, "GoogleServiceSettings", codes);
		Make ("Main Camera", null, typeof(Camera)).tag = "MainCamera";
		Make ("UICamera", null, typeof(Camera));
		// Made after SaveScore, because LoadingScreen's Awake writes into SaveScore.Instance.
		Make ("NGUI_LoadingUP", null, typeof(LoadingScreen));
	}

	static GameObject SettingsPanel (GameObject parent, params string[] buttons)
	{
		// S1 to S3 must be direct children, because the callers look them up with Transform.Find,
		// which searches one level only.
		GameObject settings = Make ("SettingsMenu", parent);
		foreach (string b in buttons)
			Button (b, settings);
		for (int i = 1; i <= 3; i++)
			Texture ("S" + i, settings);
		return settings;
	}

	static void Menu ()
	{
		Common ();
		Label ("MoneyLabel");
		GameObject menuObject = Make ("menu_script", null);
		menu_script menu = menuObject.AddComponent<menu_script> ();
		menu.SettingsMenu = SettingsPanel (menuObject, "QualityButton", "MuteSound", "MuteMusic");
		menu.S1 = menu.SettingsMenu.transform.Find ("S1").gameObject;
		menu.S2 = menu.SettingsMenu.transform.Find ("S2").gameObject;
		menu.S3 = menu.SettingsMenu.transform.Find ("S3").gameObject;
		menu.QuitMenu = Make ("QuitMenu", menuObject);
		Button ("QuitYes", menu.QuitMenu);
		Button ("QuitNo", menu.QuitMenu);
		foreach (string b in new[] { "play_btn", "Shop_btn", "Settings_Btn", "more_btn", "Like_btn", "BackButton",
			"sound_btn", "ach_btn", "Menu_Highscore_Button", "Send_btn" })
			Button (b);
		GameObject login = Make ("FirstLogin", null);
		Button ("LoginYes", login);
		Button ("LoginNo", login);

		dailybonus bonus = Make ("DailyBonus", null).AddComponent<dailybonus> ();
		Texture ("background", bonus.gameObject);
		// The array's length comes from dailybonus itself; each slot gets a texture named
		// DailyBonus_1, DailyBonus_2 and so on.
		for (int i = 0; i < bonus.dailyBonuses.Length; i++)
			bonus.dailyBonuses [i] = new Texture2D { name = "DailyBonus_" + (i + 1) };

		GameObject anchor = Make ("WheelAnchor", null, typeof(UIAnchor));
		GameObject wheelObject = Make ("WheelOfFortune", anchor, typeof(Collider));
		// Only Piece_1 starts active. All ten pieces are made before WheelOfFortune is attached,
		// so they already sit under its object.
		for (int i = 1; i <= 10; i++)
			Make ("Piece_" + i, wheelObject).SetActive (i == 1);
		WheelOfFortune wheel = wheelObject.AddComponent<WheelOfFortune> ();
		wheel.Stars_1 = Make ("Stars_1", anchor);
		wheel.Stars_2 = Make ("Stars_2", anchor);
		wheel.Stars_3 = Make ("Stars_3", anchor);
		Make ("RateBox", null, typeof(RateBox));
	}

	static void Shop ()
	{
		Common ();
		Label ("MoneyLabel");
		GameObject shopObject = Make ("ShopScript", null);
		ShopScript shop = shopObject.AddComponent<ShopScript> ();
		shop.FBA = Label ("FBA", shopObject);
		shop.SLA = Label ("SLA", shopObject);
		for (int i = 1; i <= 8; i++)
			Button ("Item_" + i);
		Button ("BackButton");
		Button ("more_btn");
	}

	static void Level1 ()
	{
		Common ();
		// The grayscale camera effect starts switched off.
		GameObject.Find ("Main Camera").AddComponent<GrayscaleEffect> ().enabled = false;

		// All 20 levels of 6 spots; each spot shows one placeholder part when done.
		GameObject managerObject = Make ("LevelManager", null);
		LevelManager manager = managerObject.AddComponent<LevelManager> ();
		GameObject house = Make ("House", null);
		for (int l = 0; l < manager.LevelArray.Length; l++) {
			manager.LevelArray [l] = new Level ();
			for (int s = 0; s < 6; s++) {
				// Placed in a grid 10 apart: level 3, spot 4 (l = 2, s = 3) sits at (30, 0, 20).
				GameObject spot = Drawn ("ParkingSpot", managerObject, typeof(FinishSpotFader));
				spot.renderer.material.color = new Color (1, 1, 1, 0.1f);
				spot.transform.localPosition = new Vector3 (10 * s, 0, 10 * l);
				ParkingSpotTrigger trigger = spot.AddComponent<ParkingSpotTrigger> ();
				// Each spot gets two child triggers, named HitSpot1 and HitSpot2, each pointing
				// back at the spot's ParkingSpotTrigger and its own side.
				foreach (HitTrigger.HitSpot side in new[] { HitTrigger.HitSpot.HitSpot1, HitTrigger.HitSpot.HitSpot2 }) {
					HitTrigger hit = Make (side.ToString (), spot, typeof(Collider)).AddComponent<HitTrigger> ();
					Set (hit, "myParkingSpotTrigger", trigger);
					Set (hit, "myHitSpot", side);
				}
				// The part takes its spot's local position; House and LevelManager are both at the
				// origin, so the two share one world place.
				GameObject part = Make ("Part_" + (l + 1) + "_" + (s + 1), house);
				part.transform.localPosition = spot.transform.localPosition;
				// Level must already hold at least six TheParkingSpots slots.
				manager.LevelArray [l].TheParkingSpots [s] = new ParkingSpot {
					TheParkingSpot = spot,
					ConstructionParts = new[] { part },
					BehaviourConstructionPart = ParkingSpot.behaviourObject.SetActive
				};
			}
		}

		Label ("TimeLabel");
		score_counter score = Make ("ScoreCounterScript", null).AddComponent<score_counter> ();
		// The level's score starts at 1000.
		score.current_score = 1000;
		score.NGUIlabel = Label ("ScoreLabel");

		// Program's enter, exit and crash commands find this object by the name "Car" and use its
		// Collider.
		GameObject car = Make ("Car", null, typeof(Collider), typeof(Rigidbody));
		car.AddComponent<MainCarScript> ().MyCar = car;
		car.AddComponent<FlashBackScript> ();
		car.AddComponent<CarUserControl> ();
		GameObject body = Make ("CarBody", car);
		body.AddComponent<Renderer> ().material = new Material ("_Cube");
		// CarUserControl.SetCarCustomization finds this reflection among the car's children and
		// enables it only with HighQualityCars set to 1.
		body.AddComponent<RenderCubemapReflection> ();

		Drawn ("DirectionalArrow", null, typeof(DirectionalArrow)).transform.position = new Vector3 (0, 2, -10);
		ConstructionSpot construction = Drawn ("ConstructionSpot", null).AddComponent<ConstructionSpot> ();
		// Private serialized fields, so they are set by reflection.
		Set (construction, "width", 2);
		Set (construction, "height", 2);
		Set (construction, "id", "ConstructionSpot_1");

		// Before "UI Root", so a tap that moves the tutorial on from the HUD is not taken twice.
		GameObject tutorialObject = Make ("TutorialScript", null);
		TutorialScript tutorial = tutorialObject.AddComponent<TutorialScript> ();
		for (int i = 1; i <= 6; i++) {
			// Cards 2, 3 and 5 move the tutorial on when tapped, through NextTutorial. Set needs a
			// TutorialScript field named exactly Tut_1 to Tut_6.
			GameObject card = Hidden ("Tut_" + i, tutorialObject, typeof(Collider));
			if (i == 2 || i == 3 || i == 5) {
				UIButtonMessage message = card.AddComponent<UIButtonMessage> ();
				message.target = tutorialObject;
				message.functionName = "NextTutorial";
			}
			Set (tutorial, card.name, card);
		}
		tutorial.Tut_bg = Hidden ("Tut_bg", tutorialObject);
		tutorial.SteerLIT = Texture ("SteerLIT", tutorialObject);
		tutorial.GasLIT = Texture ("GasLIT", tutorialObject);
		tutorial.BrakeLIT = Texture ("BrakeLIT", tutorialObject);
		tutorial.GearLIT = Texture ("GearLIT", tutorialObject);
		tutorial.CamLIT = Texture ("CamLIT", tutorialObject);
		tutorial.SKIP = Button ("SkipTutorial", tutorialObject);

		GameObject root = Make ("UI Root", null);
		LevelComplete complete = root.AddComponent<LevelComplete> ();
		root.AddComponent<HUD_CameraScript> ();
		PauseMenuScript pause = root.AddComponent<PauseMenuScript> ();
		// The pause script starts disabled.
		pause.enabled = false;
		Button ("Pause_btn", root);
		Button ("Cam_btn", root);
		pause.PauseMenu = Hidden ("PauseMenu", root);
		foreach (string b in new[] { "Resume_btn", "Skip_btn", "select_btn", "more_btn", "customize_btn", "replay_btn", "Settings_btn" })
			Button (b, pause.PauseMenu);
		pause.SettingsMenu = SettingsPanel (root, "DoneButton", "QualityButton", "MuteSound", "MuteMusic");
		// Hidden after creation; Transform.Find below still finds the textures, since it ignores
		// whether they are active.
		pause.SettingsMenu.SetActive (false);
		pause.S1 = pause.SettingsMenu.transform.Find ("S1").gameObject;
		pause.S2 = pause.SettingsMenu.transform.Find ("S2").gameObject;
		pause.S3 = pause.SettingsMenu.transform.Find ("S3").gameObject;
		pause.AYS = Hidden ("AYS", root);
		GameObject aysBackground = Make ("aysbg", pause.AYS);
		Label ("Label1", aysBackground);
		Label ("Label2", aysBackground);
		Button ("AYS_Yes", pause.AYS);
		Button ("AYS_No", pause.AYS);
		// LevelComplete.Update shows this screen once level_failed is set, and matches
		// FlashBack_btn and Drive_btn by name.
		complete.FlashBackScreen = Hidden ("FlashBackScreen", root);
		// The slide command can set this slider's value by name.
		Make ("NGUISlider", complete.FlashBackScreen, typeof(UISlider));
		Button ("FlashBack_btn", complete.FlashBackScreen);
		Button ("Drive_btn", complete.FlashBackScreen);
	}
}
