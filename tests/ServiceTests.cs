/*
 * Checks the Play Games buttons, the achievement thresholds, the shop's billing and how SaveScore
 * persists. Sign-in comes first: a button tapped while signed out only signs in, and achievements
 * are checked only once LoginGooglePlus is set.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ServiceTests
{
	[Fact]
	public void PlayGamesButtonsSignInFirstThenShowAndSubmit ()
	{
		Play.Start (1);
		// While signed out, the first tap only signs in and stores LoginGooglePlus.
		Play.Run ("tap ach_btn");
		Assert.True (PlayGameServices.isSignedIn ());
		Assert.Equal (1, PlayerPrefs.GetInt ("LoginGooglePlus"));
		Assert.DoesNotContain ("showing achievements", Play.Output);
		// The first play, flagged by the menu's first launch, is unlocked once.
		Assert.Equal (new[] { "FirstPlay" }, PlayGameServices.Unlocked);
		Assert.Equal (0, PlayerPrefs.GetInt ("FirstPlayTutorial"));

		// Now signed in, the buttons show their screens and Send submits the current score to
		// Leaderboard_1.
		Play.Run ("tap ach_btn", "tap Menu_Highscore_Button", "tap Send_btn");
		Assert.Contains ("showing achievements", Play.Output);
		Assert.Contains ("showing leaderboards", Play.Output);
		Assert.Equal (new KeyValuePair<string, long> ("Leaderboard_1", Play.Save.current_score), Assert.Single (PlayGameServices.Scores));
	}

	[Fact]
	public void SendWhileSignedOutSignsInAndSubmitsNothing ()
	{
		Play.Start (1);
		Play.Run ("tap Send_btn");
		Assert.True (PlayGameServices.isSignedIn ());
		Assert.Empty (PlayGameServices.Scores);
	}

	[Fact]
	public void CheckAchievementsUnlocksTheThresholdsTheCountersReach ()
	{
		Play.Start (2, "TotalCarCrash", 5, "TotalUsedFlashback", 3, "TotalUsedLevelSkip", 2);
		GoogleScript google = Play.Get<GoogleScript> ("GoogleGamesManager");
		// LoginGooglePlus is not set yet, so the counters unlock nothing.
		google.CheckAchievements ();
		Assert.Empty (PlayGameServices.Unlocked);

		PlayerPrefs.SetInt ("LoginGooglePlus", 1);
		google.CheckAchievements ();
		// Five crashes reach Crash1 and Crash5, three flashbacks reach FlashBack3, and two skips
		// reach no threshold.
		Assert.Equal (new[] { "FlashBack3", "Crash1", "Crash5" }, PlayGameServices.Unlocked);

		// A finished level also checks the money and level counts.
		PlayGameServices.Unlocked.Clear ();
		Play.Save.TotalCarCrash = 0;
		Play.Save.TotalUsedFlashback = 0;
		// With the other counters zeroed, 25000 money passes the 10k and 20k marks, and ten
		// unlocked levels give Play10LVL.
		Play.Save.Money = 25000;
		Play.Save.LevelsUnlocked [0] = 10;
		Play.Save.level_comp = true;
		google.CheckAchievements ();
		Assert.Equal (new[] { "Earn10k", "Earn20k", "Play10LVL" }, PlayGameServices.Unlocked);
	}

	[Fact]
	public void ShopShowsCountsAndGrantsPacksOnlyWhenBillingAnswersPaid ()
	{
		Play.Start (3, "Money", 50, "Bought_FlashBack", 2, "Bought_SkipLevel", 3);
		Assert.Equal ("50", Play.Get<UILabel> ("MoneyLabel").text);
		Assert.Equal ("2", Play.Get<UILabel> ("FBA").text);
		Assert.Equal ("3", Play.Get<UILabel> ("SLA").text);

		Play.Run ("tap Item_1", "tap Item_7");
		Assert.Contains ("Purchase of pack_1 failed", Play.Output);
		Assert.Equal (50, Play.Save.Money);
		Assert.Equal (2, Play.Save.Bought_FlashBack);

		Unibiller.AnswerPaidInTests (true);
		// Billing now answers paid: Item_2 raises money from 50 to 40050, Item_7 raises flashbacks
		// from 2 to 7, and Item_8 raises skips from 3 to 8.
		Play.Run ("tap Item_2", "tap Item_7", "tap Item_8");
		Assert.Equal (40050, Play.Save.Money);
		Assert.Equal ("40050", Play.Get<UILabel> ("MoneyLabel").text);
		Assert.Equal (7, Play.Save.Bought_FlashBack);
		Assert.Equal (8, Play.Save.Bought_SkipLevel);
		Assert.Equal ("7", Play.Get<UILabel> ("FBA").text);

		Play.Run ("tap BackButton", "wait 1");
		Assert.Equal ("menu", Application.loadedLevelName);
		Play.Restart (3);
		Assert.Equal (40050, Play.Save.Money);
		// Escape in the shop goes back to the menu, as BackButton does.
		Play.Run ("key Escape", "wait 1");
		Assert.Equal ("menu", Application.loadedLevelName);
	}

	[Fact]
	public void SaveScoreKeepsItsValuesAcrossScenesAndRestarts ()
	{
		Play.Start (1);
		SaveScore first = Play.Save;
		int firstDay = PlayerPrefs.GetInt ("FirstDay");
		Assert.Equal (1, first.current_lvl);
		Assert.True (first.Tutorial);
		first.AddMoney (30);
		first.AddSkip (2);
		first.current_lvl = 4;
		first.SaveProgress ();
		// Loading another scene keeps the same SaveScore instance and updates its CurrentScene.
		Play.Run ("load 3", "wait 1");
		Assert.Same (first, Play.Save);
		Assert.Equal (3, first.CurrentScene);

		// FirstDay, moved back five days, survives the restart unchanged; the new SaveScore reads
		// money, skips and level from prefs, with LevelsUnlocked[0] following current_lvl 4.
		PlayerPrefs.SetInt ("FirstDay", firstDay - 5);
		Play.Restart (2);
		Assert.NotSame (first, Play.Save);
		Assert.Equal (30, Play.Save.Money);
		Assert.Equal (2, Play.Save.Bought_SkipLevel);
		Assert.Equal (4, Play.Save.current_lvl);
		Assert.Equal (4, Play.Save.LevelsUnlocked [0]);
		Assert.Equal (firstDay - 5, PlayerPrefs.GetInt ("FirstDay"));
	}
}
