using System.Globalization;
using UnityEngine;
using Xunit;

public class LevelTests
{
	/// <summary>
	/// Scene index of the level scene; the other tests use 1 for the menu and 3 for the shop.
	/// </summary>
	const int Level1 = 4;

	static GameObject Spot (int level, int spot)
	{
		// Takes 1-based level and spot numbers.
		return Play.Get<LevelManager> ("LevelManager").LevelArray [level - 1].TheParkingSpots [spot - 1].TheParkingSpot;
	}

	static void Park ()
	{
		// Both hit spots start the countdown. The first test shows the label at "2" after 50 waits
		// and cleared by 155, so 155 waits complete one park.
		Play.Run ("enter HitSpot1", "enter HitSpot2", "wait 155");
	}

	[Fact]
	public void ParkingAtEverySpotBuildsTheHouseAndFinishesTheLevel ()
	{
		// Start takes a scene index, then pref name and value pairs; tutorial off lets the level
		// run at once.
		Play.Start (Level1, "Tutorial", 0);
		Assert.True (Spot (1, 1).activeSelf);
		Assert.False (Spot (1, 2).activeSelf);
		Assert.False (Play.Obj ("Part_1_1").activeSelf);
		Play.Run ("enter HitSpot1", "enter HitSpot2", "wait 50");
		Assert.Equal ("2", Play.Get<UILabel> ("TimeLabel").text);
		Play.Run ("wait 105");
		Assert.Equal ("", Play.Get<UILabel> ("TimeLabel").text);
		Assert.False (Spot (1, 1).activeSelf);
		Assert.True (Play.Obj ("Part_1_1").activeSelf);
		Assert.True (Spot (1, 2).activeSelf);
		Assert.Same (Spot (1, 2).transform, Play.Get<DirectionalArrow> ("DirectionalArrow").Target);
		// Spots 2 to 6 of level 1; Part_1_6 is the last part.
		for (int s = 2; s <= 6; s++)
			Park ();
		Assert.True (Play.Obj ("Part_1_6").activeSelf);
		Assert.True (Play.Save.level_comp);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsUnlocked0"));
		Assert.Equal (Play.Save.current_score, PlayerPrefs.GetInt ("Score_1_1"));
		Assert.Contains ("AdmobAd: interstitial ad loaded", Play.Output);
		Assert.Contains ("Levels/1_1/Completed/20", Analytics.gua.Hits);
		Assert.Equal (HUD_CameraScript.GoToWatchSide.Finish, Play.Get<HUD_CameraScript> ("UI Root").GoToWatch);
		// Once the level is finished, the score no longer counts down.
		int final = Play.Save.current_score;
		Play.Run ("wait 100");
		Assert.Equal (final, Play.Save.current_score);
	}

	[Fact]
	public void OnlyStayingInBothHitSpotsOfTheCurrentSpotCounts ()
	{
		// With ads disabled, no interstitial is loaded on finishing. With current_lvl 20, levels 1
		// to 19 start built.
		Play.Start (Level1, "Tutorial", 0, "DisableAds", 1, "current_lvl", 20);
		// Levels before the current one start built.
		Assert.True (Play.Obj ("Part_19_6").activeSelf);
		Assert.False (Play.Obj ("Part_20_1").activeSelf);
		// One hit spot alone never starts the countdown.
		Play.Run ("enter HitSpot1", "wait 200");
		Assert.Equal ("", Play.Get<UILabel> ("TimeLabel").text);
		// Leaving a hit spot before the countdown ends cancels it.
		Play.Run ("enter HitSpot2", "wait 50", "exit HitSpot1");
		Assert.Equal ("", Play.Get<UILabel> ("TimeLabel").text);
		Play.Run ("wait 200");
		Assert.True (Spot (20, 1).activeSelf);
		// A spot that is not the current one is ignored, and TimesParked stays 0.
		Play.Get<LevelManager> ("LevelManager").EnteredBothHitSpots (Spot (20, 2));
		Play.Run ("wait 200");
		Assert.True (Spot (20, 1).activeSelf);
		Assert.Equal (0, Play.Get<LevelManager> ("LevelManager").TimesParked);

		Play.Run ("enter HitSpot1");
		for (int s = 1; s <= 6; s++)
			Park ();
		Assert.True (Play.Save.level_comp);
		Assert.DoesNotContain ("AdmobAd", Play.Output);
	}

	[Fact]
	public void ScoreCountsDownTwoPointsASecondUntilPausedOrFailed ()
	{
		Play.Start (Level1, "Tutorial", 0);
		Play.Run ("wait 30");
		int start = Play.Save.current_score;
		Play.Run ("wait 500");
		int score = Play.Save.current_score;
		// 500 waits at two points a second drop about 20, so one wait is about a fiftieth of a
		// second. The range allows one point either way.
		Assert.InRange (start - score, 19, 21);
		Assert.Equal (score.ToString (), Play.Get<UILabel> ("ScoreLabel").text);
		Play.Run ("tap Pause_btn", "wait 100");
		Assert.Equal (score, Play.Save.current_score);
		Play.Run ("tap Resume_btn", "crash", "wait 100");
		Assert.True (Play.Save.level_failed);
		// A crash stops the countdown; at most one more tick may land.
		Assert.InRange (score - Play.Save.current_score, 0, 1);
	}

	[Fact]
	public void FlashbackRewindsCarAndScoreThenDrivesOn ()
	{
		Play.Start (Level1, "Tutorial", 0, "Bought_FlashBack", 1);
		// Two moves 60 waits apart give the rewind two recorded positions.
		Play.Run ("move Car 5 0 0", "wait 60", "move Car 10 0 0", "wait 60", "crash");
		Assert.True (Play.Obj ("FlashBackScreen").activeSelf);
		Assert.Equal (1, Play.Save.TotalCarCrash);
		int crashScore = Play.Save.current_score;
		Play.Run ("tap FlashBack_btn", "wait 8");
		Assert.Equal (0, Play.Save.Bought_FlashBack);
		Assert.Equal (1, Play.Save.TotalUsedFlashback);
		Assert.True (Camera.main.GetComponent<GrayscaleEffect> ().enabled);

		Play.Run ("slide NGUISlider 0.05", "wait 8");
		// Near the start of the slider, the score is the starting 1000.
		Assert.Equal (1000, Play.Save.current_score);

		Play.Run ("slide NGUISlider 0.95", "wait 8");
		// Near the end, the car is back at 5, not the 10 it reached before the crash.
		Assert.Equal (5, Play.Obj ("Car").transform.position.x);
		Assert.True (Play.Save.current_score > crashScore);
		// The counter script and the save must agree after a rewind.
		Assert.Equal (Play.Save.current_score, Play.Get<score_counter> ("ScoreCounterScript").current_score);

		Play.Run ("tap Drive_btn", "wait 4");
		Assert.False (Play.Obj ("FlashBackScreen").activeSelf);
		Assert.False (Play.Save.level_failed);
		Assert.False (Camera.main.GetComponent<GrayscaleEffect> ().enabled);
		Assert.Equal (5, Play.Obj ("Car").transform.position.x);
	}

	[Fact]
	public void FlashbackNeedsOneOwned ()
	{
		Play.Start (Level1, "Tutorial", 0);
		// With no flashback owned, neither button acts, so the level stays failed.
		Play.Run ("crash", "tap FlashBack_btn", "tap Drive_btn");
		Assert.False (Play.Get<MainCarScript> ("Car").ActivateFlashBack);
		Assert.True (Play.Obj ("FlashBackScreen").activeSelf);
		Assert.True (Play.Save.level_failed);
	}

	[Fact]
	public void ArrowPointsAtTheCurrentSpotAndHidesOutsideALevel ()
	{
		Play.Start (Level1, "Tutorial", 0);
		DirectionalArrow arrow = Play.Get<DirectionalArrow> ("DirectionalArrow");
		Assert.Same (Spot (1, 1).transform, arrow.Target);
		Park ();
		Assert.Same (Spot (1, 2).transform, arrow.Target);
		// Expected yaw is 45 - 180 = -135 degrees, compared to three decimals.
		Assert.Equal (45 - 180, arrow.transform.localEulerAngles.y, 3);

		// Scene 2 holds no level, so a new arrow disables itself and its renderer.
		Play.Start (2);
		GameObject elsewhere = new GameObject ("Arrow", typeof(Renderer), typeof(DirectionalArrow));
		Assert.False (elsewhere.renderer.enabled);
		Assert.False (elsewhere.GetComponent<DirectionalArrow> ().enabled);
	}

	[Fact]
	public void FinishSpotAlphaBouncesBetweenItsBounds ()
	{
		Play.Start (Level1, "Tutorial", 0);
		Material material = Spot (1, 1).renderer.material;
		float low = 1, high = 0;
		// 200 waits catch both turning points. Alpha swings between about 0.1 and 0.2, with room
		// for the step size.
		for (int i = 0; i < 200; i++) {
			Play.Run ("wait 1");
			low = System.Math.Min (low, material.color.a);
			high = System.Math.Max (high, material.color.a);
		}
		Assert.InRange (low, 0.097f, 0.101f);
		Assert.InRange (high, 0.199f, 0.203f);
	}

	[Fact]
	public void CarReflectionIsRenderedOnlyInHighQuality ()
	{
		Play.Start (Level1, "Tutorial", 0, "HighQualityCars", 1);
		// 63 sets all six face bits (0b111111), so every cubemap face is rendered.
		Assert.Equal (63, GameObject.Find ("CubemapCamera").camera.renderedFaceMask);

		Play.Start (Level1, "Tutorial", 0);
		// Without high quality there is no cubemap camera; switching quality on in settings
		// creates it.
		Assert.Null (GameObject.Find ("CubemapCamera"));
		Play.Run ("tap Pause_btn", "tap Settings_btn", "tap QualityButton", "tap DoneButton", "tap Resume_btn");
		Assert.True (Play.Get<RenderCubemapReflection> ("CarBody").enabled);
		Assert.Equal (63, GameObject.Find ("CubemapCamera").camera.renderedFaceMask);
	}

	[Fact]
	public void ConstructionSpotSavesAndLoadsThePartsOfEachFloor ()
	{
		// A device whose culture writes decimals with a comma.
		CultureInfo culture = CultureInfo.CurrentCulture;
		CultureInfo.CurrentCulture = new CultureInfo ("de-DE");
		try {
			Play.Start (Level1, "Tutorial", 0);
			ConstructionSpot spot = Play.Get<ConstructionSpot> ("ConstructionSpot");
			spot.AddConstructionAndPrefab ("Floor", 0, 1, new Vector3 (1.5f, 2, 3), new Vector3 (0, 90, 0));
			string data = spot.SaveData ();
			// The saved text uses dots even under a comma culture, so the format does not follow
			// the culture.
			Assert.Equal ("ConstructionSpot_1:>ID=Floor|Position=1.5,2,3|Rotation=0,90,0+>", data);

			Play.Restart (Level1);
			spot = Play.Get<ConstructionSpot> ("ConstructionSpot");
			// LoadData takes the text after the key's colon, plus the level.
			spot.LoadData (data.Substring (data.IndexOf (':') + 1), 1);
			Assert.Empty (spot.construction [0]);
			ConstructionPart part = Assert.Single (spot.construction [1]);
			Assert.Equal ("Floor", part.ID);
			Assert.Equal (1, part.Level);
			Assert.Equal (new Vector3 (1.5f, 2, 3), part.transform.localPosition);
			Assert.Same (spot.transform, part.transform.parent);
		} finally {
			// Restored so later tests keep their culture.
			CultureInfo.CurrentCulture = culture;
		}
	}

	[Fact]
	public void ConstructionSpotSkipsUnknownPartsAndOtherLevels ()
	{
		Play.Start (Level1, "Tutorial", 0);
		ConstructionSpot spot = Play.Get<ConstructionSpot> ("ConstructionSpot");
		spot.AddConstructionAndPrefab ("Roof");
		spot.AddConstructionAndPrefab ("Floor", 2);
		Assert.Single (spot.construction [0]);
		// When nothing is saved, the result is an empty string, not a bare key.
		Assert.Equal ("", spot.SaveData ());
	}
}
