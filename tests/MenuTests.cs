/*
 * Plays the menu scene through Play and checks what each control does: which scene a button loads,
 * which panel it opens or closes, and what it writes to PlayerPrefs and the audio volume. It also
 * checks what the daily bonus, the wheel of fortune and the rate box show or pay for given
 * starting prefs. Play.Start gives fresh prefs, while Play.Restart reads back what the previous
 * run saved.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests
{
	const int Menu = 1;

	[Fact]
	public void MenuButtonsOpenTheirScenesPromptsAndPages ()
	{
		Play.Start (Menu);
		Play.Run ("tap play_btn", "wait 1");
		Assert.Equal ("LevelSelection", Application.loadedLevelName);

		Play.Start (Menu);
		Play.Run ("tap Shop_btn", "wait 1");
		Assert.Equal ("Shop", Application.loadedLevelName);

		Play.Start (Menu);
		Play.Run ("tap BackButton");
		Assert.True (Play.Obj ("QuitMenu").activeSelf);
		Play.Run ("key Escape");
		Assert.False (Play.Obj ("QuitMenu").activeSelf);
		// Like_btn is tapped twice, and the check below still expects a money total of 100 from
		// the fresh start.
		Play.Run ("tap more_btn", "tap Like_btn", "tap Like_btn", "tap sound_btn");
		Assert.Contains ("OpenURL: " + Constants.MORE_GAME_URL_MAIN, Play.Output);
		Assert.Contains ("OpenURL: https://www.facebook.com/", Play.Output);
		Assert.Equal (100, Play.Save.Money);
		Assert.Equal (1, PlayerPrefs.GetInt ("MuteSound"));
		Assert.Equal (0, AudioListener.volume);
		Play.Run ("key Escape", "tap QuitYes");
		Assert.True (Engine.QuitRequested);
	}

	[Fact]
	public void QuitButtonsAndSettingsActOnlyWhileTheirPanelIsShown ()
	{
		Play.Start (Menu);
		// With neither the quit prompt nor the settings panel open, these taps must leave no quit
		// request and no quality key.
		Play.Run ("tap QuitYes", "tap QualityButton");
		Assert.False (Engine.QuitRequested);
		Assert.False (PlayerPrefs.HasKey ("HighQualityCars"));
		// Escape closes the settings before it opens the quit prompt.
		Play.Run ("tap Settings_Btn", "key Escape");
		Assert.False (Play.Obj ("SettingsMenu").activeSelf);
		Assert.False (Play.Obj ("QuitMenu").activeSelf);
	}

	[Fact]
	public void SettingsTogglesPersistAndSetTheirIndicators ()
	{
		Play.Start (Menu);
		Play.Run ("tap Settings_Btn", "tap QualityButton", "tap MuteSound", "tap MuteMusic");
		Assert.Equal (1, Play.Alpha ("S1"));
		Assert.Equal (1, Play.Alpha ("S2"));
		Assert.Equal (1, Play.Alpha ("S3"));
		Assert.Equal (0, AudioListener.volume);

		Play.Restart (Menu);
		Assert.Equal (1, Play.Alpha ("S1"));
		Play.Run ("tap Settings_Btn", "tap MuteSound", "tap QualityButton");
		Assert.Equal (0, Play.Alpha ("S1"));
		Assert.Equal (0, Play.Alpha ("S2"));
		Assert.Equal (1, AudioListener.volume);
		Assert.Equal (0, PlayerPrefs.GetInt ("HighQualityCars"));
	}

	[Fact]
	public void DailyBonusPaysTheDayOfRewardsClaimedInOrder ()
	{
		int today = DateTime.Now.DayOfYear;
		// Prefs come in name and value pairs: the first day is three days back and two rewards are
		// claimed, so today is the third day, which pays 1000 and shows the DailyBonus_3
		// background.
		Play.Start (Menu, "FirstDay", today - 3, "DailyReward", 2);
		Assert.Equal (1000, Play.Save.Money);
		Assert.Equal ("1000", Play.Get<UILabel> ("MoneyLabel").text);
		Assert.Equal ("DailyBonus_3", Play.Get<UITexture> ("background").mainTexture.name);
		Play.Run ("tap nothing");
		Assert.Null (Play.Obj ("DailyBonus"));
		Assert.Contains ("DailyBonus/3", Analytics.gua.Hits);

		Play.Restart (Menu);
		// On a restart the same day, the claimed bonus is neither shown again nor paid twice.
		Assert.False (Play.Obj ("DailyBonus").activeSelf);
		Assert.Equal (1000, Play.Save.Money);
	}

	[Fact]
	public void DailyBonusAfterAMissedDayOrOnTheSeventhDay ()
	{
		int today = DateTime.Now.DayOfYear;
		// Only one reward claimed over three days means a day was missed, so no panel appears and
		// no money is paid.
		Play.Start (Menu, "FirstDay", today - 3, "DailyReward", 1);
		Assert.False (Play.Obj ("DailyBonus").activeSelf);
		Assert.Equal (0, Play.Save.Money);

		// Seven days on with six rewards claimed, the seventh day pays 10 flashbacks instead of
		// money.
		Play.Start (Menu, "FirstDay", today - 7, "DailyReward", 6);
		Assert.Equal (10, Play.Save.Bought_FlashBack);
		Assert.Equal (0, Play.Save.Money);
	}

	[Fact]
	public void WheelOfFortuneSpinsOnceADayAndPaysTheLitPiece ()
	{
		// Payout tables indexed by the lit piece's zero-based position; if Piece_6 is lit, the
		// index is 5, which gives 500 money, no flashback and no skip.
		int[] money = { 200, 0, 150, 50, 0, 500, 1000, 100, 10, 0 };
		int[] flashbacks = { 0, 1, 0, 0, 1, 0, 0, 0, 0, 0 };
		int[] skips = { 0, 0, 0, 0, 1, 0, 0, 0, 0, 1 };
		Play.Start (Menu);
		Play.Run ("tap WheelOfFortune");
		WheelOfFortune wheel = Play.Get<WheelOfFortune> ("WheelOfFortune");
		// Steps one frame at a time, for at most 2000 frames, until the wheel prints its price
		// line.
		for (int i = 0; i < 2000 && !Play.Output.Contains ("Price: "); i++)
			Play.Run ("wait 1");
		int lit = -1;
		// The last active piece wins; its number minus one indexes the tables, while the printed
		// price uses the piece number itself.
		for (int p = 1; p <= 10; p++)
			if (Play.Obj ("Piece_" + p).activeSelf)
				lit = p - 1;
		Assert.Contains ("Price: " + (lit + 1), Play.Output);
		Assert.Equal (money [lit], Play.Save.Money);
		Assert.Equal (flashbacks [lit], Play.Save.Bought_FlashBack);
		Assert.Equal (skips [lit], Play.Save.Bought_SkipLevel);
		Assert.False (wheel.AllowSpin);

		// The same day again: no spin, unless ten stars were collected for a free one.
		Play.Restart (Menu);
		Assert.False (Play.Get<WheelOfFortune> ("WheelOfFortune").AllowSpin);
		PlayerPrefs.SetInt ("StarsCollectedForFreeSpin", 10);
		Play.Restart (Menu);
		Assert.True (Play.Get<WheelOfFortune> ("WheelOfFortune").AllowSpin);
		// Tapped on a rendered frame that runs no fixed step, the spin starts at the next step.
		Engine.FramesPerFixedStep = 2;
		// With one fixed step every two frames, the extra wait on odd frame counts makes the tap
		// land on the same frame parity each run, so the single wait after it reaches the step
		// that starts the spin.
		if (Time.frameCount % 2 == 1)
			Play.Run ("wait 1");
		Play.Run ("tap WheelOfFortune", "wait 1");
		Assert.False (Play.Get<WheelOfFortune> ("WheelOfFortune").AllowSpin);
		Assert.Equal (0, PlayerPrefs.GetInt ("StarsCollectedForFreeSpin"));
	}

	[Fact]
	public void RateBoxIsShownWhileAskForRatingIsOn ()
	{
		Play.Start (Menu);
		Assert.True (Play.Obj ("RateBox").activeSelf);
		Play.Start (Menu, "AskForRating", 0);
		Assert.False (Play.Obj ("RateBox").activeSelf);
	}
}
