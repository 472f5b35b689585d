using UnityEngine;

/// <summary>
/// The player's progress and the game's shared state, on the persistent "SaveScore" object. The kept
/// values live in PlayerPrefs under their own names: read in Awake, written by save_on_android.
/// </summary>
public class SaveScore : MonoBehaviour
{
	public static SaveScore Instance;

	public enum PopUpState
	{
		NoPopUp,
		ShowingPopUp
	}

	public int Money;
	public int Bought_FlashBack;
	public int Bought_SkipLevel;
	public int StarsCollectedForFreeSpin;
	public int TotalStarsCollected;
	public int TotalUsedFlashback;
	public int TotalUsedLevelSkip;
	public int TotalCarCrash;
	public int current_lvl = 1;
	public int[] LevelsUnlocked = new int[Constants.AREA_AMOUNT];
	public bool Tutorial = true;
	public bool DisableAds;
	public bool AskForRating = true;

	public int current_score;
	public bool level_comp, level_failed, Pause, TutorialFinished, FlashBackUsed, FirstTimePlaying;
	public PopUpState ThePopUpState = PopUpState.NoPopUp;
	public int NextScene, CurrentScene;
	public int PlayArea = 1;
	public string game_mode = "high";
	public Vector3 CarVel;
	public int SelectedCar;
	public bool[] Cars_Bought = new bool[Constants.CARS_AVAILABLE_AMOUNT];
	public bool FirstSpend, CustomLicensePlate;

	void Awake ()
	{
		// The first instance stays across scenes; the copy each later scene brings destroys itself.
		if (Instance != null && Instance != this) {
			Destroy (gameObject);
			return;
		}
		Instance = this;
		DontDestroyOnLoad (gameObject);

		// The daily bonus counts from the day of the first launch.
		if (!PlayerPrefs.HasKey ("FirstDay")) {
			PlayerPrefs.SetInt ("FirstDay", System.DateTime.Now.DayOfYear);
		}

		Money = PlayerPrefs.GetInt ("Money");
		Bought_FlashBack = PlayerPrefs.GetInt ("Bought_FlashBack");
		Bought_SkipLevel = PlayerPrefs.GetInt ("Bought_SkipLevel");
		StarsCollectedForFreeSpin = PlayerPrefs.GetInt ("StarsCollectedForFreeSpin");
		TotalStarsCollected = PlayerPrefs.GetInt ("TotalStarsCollected");
		TotalUsedFlashback = PlayerPrefs.GetInt ("TotalUsedFlashback");
		TotalUsedLevelSkip = PlayerPrefs.GetInt ("TotalUsedLevelSkip");
		TotalCarCrash = PlayerPrefs.GetInt ("TotalCarCrash");
		if (PlayerPrefs.HasKey ("current_lvl")) {
			current_lvl = PlayerPrefs.GetInt ("current_lvl");
		}
		for (int area = 0; area < LevelsUnlocked.Length; area++) {
			LevelsUnlocked [area] = PlayerPrefs.GetInt ("LevelsUnlocked" + area);
		}
		Tutorial = GetBool ("Tutorial", true);
		DisableAds = GetBool ("DisableAds", false);
		AskForRating = GetBool ("AskForRating", true);
	}

	bool GetBool (string key, bool firstValue)
	{
		return PlayerPrefs.HasKey (key) ? PlayerPrefs.GetInt (key) == 1 : firstValue;
	}

	public void save_on_android ()
	{
		PlayerPrefs.SetInt ("Money", Money);
		PlayerPrefs.SetInt ("Bought_FlashBack", Bought_FlashBack);
		PlayerPrefs.SetInt ("Bought_SkipLevel", Bought_SkipLevel);
		PlayerPrefs.SetInt ("StarsCollectedForFreeSpin", StarsCollectedForFreeSpin);
		PlayerPrefs.SetInt ("TotalStarsCollected", TotalStarsCollected);
		PlayerPrefs.SetInt ("TotalUsedFlashback", TotalUsedFlashback);
		PlayerPrefs.SetInt ("TotalUsedLevelSkip", TotalUsedLevelSkip);
		PlayerPrefs.SetInt ("TotalCarCrash", TotalCarCrash);
		PlayerPrefs.SetInt ("current_lvl", current_lvl);
		for (int area = 0; area < LevelsUnlocked.Length; area++) {
			PlayerPrefs.SetInt ("LevelsUnlocked" + area, LevelsUnlocked [area]);
		}
		PlayerPrefs.SetInt ("Tutorial", Tutorial ? 1 : 0);
		PlayerPrefs.SetInt ("DisableAds", DisableAds ? 1 : 0);
		PlayerPrefs.SetInt ("AskForRating", AskForRating ? 1 : 0);
		PlayerPrefs.Save ();
	}

	public void AddMoney (int amount)
	{
		Money += amount;
		save_on_android ();
	}

	public void AddFlashBack (int amount)
	{
		Bought_FlashBack += amount;
		save_on_android ();
	}

	public void AddSkip (int amount)
	{
		Bought_SkipLevel += amount;
		save_on_android ();
	}

	/// <summary>
	/// Counts the current level as finished in the current area.
	/// </summary>
	public void SaveProgress ()
	{
		if (LevelsUnlocked [PlayArea - 1] < current_lvl) {
			LevelsUnlocked [PlayArea - 1] = current_lvl;
		}
		save_on_android ();
	}

	/// <summary>
	/// Keeps the best score of the current level, per area and level.
	/// </summary>
	public void SaveScores ()
	{
		string key = "Score_" + PlayArea + "_" + current_lvl;
		if (current_score > PlayerPrefs.GetInt (key)) {
			PlayerPrefs.SetInt (key, current_score);
		}
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// -1 pauses until UnPauseImmediately.
	/// </summary>
	public void SetPause (int time)
	{
		Pause = true;
	}

	public void UnPauseImmediately ()
	{
		Pause = false;
	}

	public void SetLoadingScreen (PopUpState state)
	{
		ThePopUpState = state;
	}

	public void more_games_fun ()
	{
		Application.OpenURL (Constants.MORE_GAME_URL_MAIN);
	}

	/// <summary>
	/// Toggles sound as the settings' MuteSound button does.
	/// </summary>
	public void sound_fun ()
	{
		if (PlayerPrefs.GetInt ("MuteSound") == 1) {
			PlayerPrefs.SetInt ("MuteSound", 0);
			AudioListener.volume = 1;
		} else {
			PlayerPrefs.SetInt ("MuteSound", 1);
			AudioListener.volume = 0;
		}
	}
}
