/*
 * Plays the first level's scene with the pause menu, the skip prompt and the tutorial, checking
 * what each button changes in SaveScore, PlayerPrefs and the loaded scene. Most checks set the
 * Tutorial pref to 0 so the level runs without tutorial steps; the tutorial checks leave it unset.
 */
using UnityEngine;
using Xunit;

public class PauseTutorialTests
{
	/// <summary>
	/// Build index of the first level's scene.
	/// </summary>
	const int Level1 = 4;

	static string Label (string name)
	{
		return Play.Get<UILabel> (name).text;
	}

	[Fact]
	public void PauseMenuResumesSkipsAndLeaves ()
	{
		Play.Start (Level1, "Tutorial", 0, "Bought_SkipLevel", 2);
		// The velocity is set before pausing, cleared while paused and found again after Resume,
		// so resuming restores the speed the car had when paused.
		Play.Get<Rigidbody> ("Car").velocity = new Vector3 (3, 0, 0);
		Play.Run ("tap Pause_btn");
		Assert.True (Play.Obj ("PauseMenu").activeSelf);
		Assert.True (Play.Save.Pause);
		Play.Get<Rigidbody> ("Car").velocity = Vector3.zero;
		Play.Run ("tap Resume_btn");
		Assert.False (Play.Save.Pause);
		Assert.False (Play.Obj ("PauseMenu").activeSelf);
		Assert.Equal (SaveScore.PopUpState.NoPopUp, Play.Save.ThePopUpState);
		Assert.Equal (3, Play.Get<Rigidbody> ("Car").velocity.x);

		Play.Run ("tap Pause_btn", "tap Skip_btn");
		Assert.Equal ("You can skip 2 more times.", Label ("Label2"));
		// Confirming the skip reloads the same scene index with the next level: current_lvl goes
		// from 1 to 2, one skip is spent, LevelsUnlocked0 records it, and the arrow points at the
		// first spot of LevelArray[1].
		Play.Run ("tap AYS_Yes", "wait 1");
		Assert.Equal (Level1, Application.loadedLevel);
		Assert.False (Play.Save.Pause);
		Assert.Equal (2, Play.Save.current_lvl);
		Assert.Equal (1, Play.Save.Bought_SkipLevel);
		Assert.Equal (1, Play.Save.TotalUsedLevelSkip);
		Assert.Equal (1, PlayerPrefs.GetInt ("LevelsUnlocked0"));
		Assert.True (Play.Obj ("Part_1_6").activeSelf);
		Assert.Same (Play.Get<LevelManager> ("LevelManager").LevelArray [1].TheParkingSpots [0].TheParkingSpot.transform,
			Play.Get<DirectionalArrow> ("DirectionalArrow").Target);

		Play.Run ("tap Pause_btn", "tap more_btn", "tap select_btn", "wait 1");
		Assert.Contains ("OpenURL: " + Constants.MORE_GAME_URL_MAIN, Play.Output);
		Assert.Equal ("LevelSelection", Application.loadedLevelName);
	}

	[Fact]
	public void SkipWithoutSkipsOffersFiveAndUnpaidBillingGrantsNothing ()
	{
		// With no skips owned, the prompt offers a pack of five; Play.Start sets billing to answer
		// unpaid, so buying pack_8 fails and nothing is granted.
		Play.Start (Level1, "Tutorial", 0);
		Play.Run ("tap Pause_btn", "tap Skip_btn");
		Assert.Equal ("Would you like to buy 5?", Label ("Label2"));
		Play.Run ("tap AYS_Yes", "wait 1");
		Assert.Contains ("Purchase of pack_8 failed", Play.Output);
		Assert.Equal (0, Play.Save.Bought_SkipLevel);
		Assert.Equal (1, Play.Save.current_lvl);
		Play.Run ("tap AYS_No");
		Assert.False (Play.Obj ("AYS").activeSelf);
	}

	[Fact]
	public void CustomizeLoadsNothingAndReplayReloads ()
	{
		Play.Start (Level1, "Tutorial", 0);
		GameObject car = Play.Obj ("Car");
		Play.Run ("tap Pause_btn", "tap customize_btn", "wait 1");
		Assert.Contains ("Level -1 couldn't be loaded", Play.Output);
		// A UnityEngine object converts to false once destroyed, so the car surviving customize
		// and vanishing on replay shows that only replay reloaded the scene.
		Assert.True (car);
		Play.Run ("tap replay_btn", "wait 1");
		Assert.False (car);
		Assert.Equal (Level1, Application.loadedLevel);
		Assert.False (Play.Save.Pause);
	}

	[Fact]
	public void PauseSettingsToggleTheirIndicators ()
	{
		Play.Start (Level1, "Tutorial", 0, "MuteMusic", 1);
		Play.Run ("tap Pause_btn", "tap Settings_btn");
		Assert.Equal (1, Play.Alpha ("S3"));
		Assert.Equal (0, Play.Alpha ("S2"));
		// Resume is tapped while settings are open, and the game stays paused.
		Play.Run ("tap Resume_btn", "tap MuteSound", "tap MuteMusic");
		Assert.True (Play.Save.Pause);
		Assert.Equal (0, AudioListener.volume);
		Assert.Equal (0, Play.Alpha ("S3"));
		Assert.Equal (0, PlayerPrefs.GetInt ("MuteMusic"));
		Play.Run ("tap DoneButton");
		Assert.False (Play.Obj ("SettingsMenu").activeSelf);
	}

	[Fact]
	public void TutorialRunsEveryStepToItsAchievement ()
	{
		// Tutorial is left unset so its steps run, and LoginGooglePlus is on so FinTutorial can be
		// recorded as unlocked.
		Play.Start (Level1, "LoginGooglePlus", 1);
		Assert.True (Play.Obj ("Tut_2").activeSelf);
		Assert.True (Play.Save.Pause);
		Play.Run ("tap Tut_2");
		Assert.False (Play.Save.Pause);
		// The 110 one-frame waits let the tutorial reach its next step on its own.
		Play.Run ("wait 110");
		Assert.True (Play.Obj ("Tut_3").activeSelf);
		Assert.True (Play.Get<UITexture> ("CamLIT").enabled);
		Play.Run ("tap Tut_3", "tap Cam_btn");
		Assert.True (Play.Obj ("Tut_4").activeSelf);
		Assert.True (Play.Save.Pause);
		Play.Run ("tap nothing", "wait 110");
		Assert.False (Play.Obj ("Tut_4").activeSelf);
		Assert.True (Play.Obj ("Tut_5").activeSelf);
		Assert.True (Play.Obj ("FlashBackScreen").activeSelf);
		Assert.True (Play.Get<MainCarScript> ("Car").ActivateFlashBack);
		Play.Run ("tap Tut_5", "tap Drive_btn");
		Assert.False (Play.Obj ("FlashBackScreen").activeSelf);
		Assert.False (Play.Save.Pause);
		Assert.False (Play.Save.Tutorial);
		Assert.Equal (0, Play.Get<TutorialScript> ("TutorialScript").tuttim);
		Assert.Contains ("FinTutorial", PlayGameServices.Unlocked);
	}

	[Fact]
	public void SkippingTheTutorialLeavesTheGameRunning ()
	{
		Play.Start (Level1);
		Play.Run ("tap SkipTutorial");
		Assert.False (Play.Obj ("TutorialScript").activeSelf);
		Assert.False (Play.Save.Tutorial);
		Assert.False (Play.Save.Pause);
		Play.Run ("tap Pause_btn");
		Assert.True (Play.Obj ("PauseMenu").activeSelf);
	}
}
