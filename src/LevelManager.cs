/*
 * Runs the parking sequence of the current level: each Level lists parking spots to reach in
 * order, and each spot names construction parts to show or hide once it is used. Awake puts every
 * level's parts in their played or unplayed state and hides all spots, then Start shows the first
 * spot. ParkingSpotTrigger reports arrival and departure through EnteredBothHitSpots and
 * LeftHitSpots, and Update counts down while parked. Setting TimesParked then ends the spot and
 * either completes the level or shows the next spot.
 */
using UnityEngine;

[System.Serializable]
public class Level
{

	/// <summary>
	/// Six slots by default; the number of slots is the number of parkings a level needs before
	/// CheckIfEndLevel completes it.
	/// </summary>
	public ParkingSpot[] TheParkingSpots = new ParkingSpot[6];

	public ParkingSpot GetParkingSpot (int index)
	{
		// Out-of-range indices give null, which LoadNextLevel treats as no further spot.
		if (index >= 0 && index < TheParkingSpots.Length) {
			return TheParkingSpots [index];
		}
		
		return null;
	}
	
	public GameObject GetParkingSpotGameObject (int index)
	{
		ParkingSpot parkingSpot = GetParkingSpot (index);
		
		if (parkingSpot == null)
			return null;
		
		return parkingSpot.TheParkingSpot;
	}

} 

[System.Serializable]
public class ParkingSpot
{
	public enum behaviourObject
	{
		None,
		SetActive,
		SetInactive
	}

	public GameObject TheParkingSpot;
	public GameObject[] ConstructionParts;
	public behaviourObject BehaviourConstructionPart;

}

public class LevelManager : MonoBehaviour
{
	/// <summary>
	/// Index 0 holds level 1; GetLevel maps SaveScore.Instance.current_lvl to index current_lvl -
	/// 1.
	/// </summary>
	public Level[] LevelArray = new Level[Constants.LEVEL_AMOUNT];
	
	private int timesParked;
	public int TimesParked {
		get {
			return timesParked;
		}
		set {
			// Assigning TimesParked runs the whole end-of-spot sequence, not just a store.
			SetTimesParked (value);
		}
	}
	private GameObject currentParkingSpotGameObject;
	private ParkingSpot currentParkingSpot;

	private DirectionalArrow theDirectionalArrow;
	private LevelComplete theLevelComplete;
	private HUD_CameraScript theHudCameraScript;
	
	private UILabel timeLabel;

	private float countDownTimer = 3.0f;
	private float baseCountDownTimer = 3.0f;

	private GameObject particles;

	private enum LevelState
	{
		None,
		InGame,
		ShowingCountDown,
		FinishedLevel
	}

	private LevelState currentLevelState;

	[SerializeField] private	AudioClip collectConstructionMaterials;
	[SerializeField] private	AudioClip buildConstruction;
	private AudioSource myAudioSource;

	void Awake ()
	{
		particles = (GameObject)Resources.Load ("SandPickupPrefab", typeof(GameObject));
		
		for (int l = 0; l < LevelArray.Length; l++) {
			Level level = LevelArray [l];
			
			int curLevel = l + 1;
			
			// A level counts as played only if it is below the current level, so the current level
			// is treated as unplayed.
			bool isPlayed = (curLevel < SaveScore.Instance.current_lvl);
			
			foreach (ParkingSpot pSpot in level.TheParkingSpots) {
				if (pSpot.TheParkingSpot != null) {
					if (pSpot.TheParkingSpot.activeSelf) {
						pSpot.TheParkingSpot.SetActive (false);
					}
				}
				// Parts are shown when their spot's change is already done on a played level, or
				// still to be undone on an unplayed one. Example: on level 3, a SetActive part of
				// level 1 is shown and one of level 3 hidden, while a SetInactive part of level 1
				// is hidden and one of level 3 shown; parts of spots set to None are always
				// hidden.
				bool setActive = (isPlayed && pSpot.BehaviourConstructionPart == ParkingSpot.behaviourObject.SetActive
				                  || !isPlayed && pSpot.BehaviourConstructionPart == ParkingSpot.behaviourObject.SetInactive);
				foreach (GameObject go in pSpot.ConstructionParts) {
					if (go != null) {
						if (go.activeSelf && !setActive) {
							go.SetActive (false);
						} else if (!go.activeSelf && setActive) {
							go.SetActive (true);
						}
					}
				}
			}
			
		}

		// timesParked is 0 here, so this picks the first spot of the current level.
		currentParkingSpot = GetLevel ().GetParkingSpot (timesParked);
		if (currentParkingSpot != null) {
			currentParkingSpotGameObject = currentParkingSpot.TheParkingSpot;
		}
	}

	// Use this for initialization
	void Start ()
	{
		GameObject go = UtilityFunctions.SecureGameObjectFind ("TimeLabel");
		
		if (go != null) {
			timeLabel = go.GetComponent<UILabel> ();
		}
		
		go = UtilityFunctions.SecureGameObjectFind ("UI Root");
		if (go != null) {
			theLevelComplete = go.GetComponent<LevelComplete> ();
			theHudCameraScript = go.GetComponent<HUD_CameraScript> ();
		}
		
		countDownTimer = baseCountDownTimer;
		currentLevelState = LevelState.InGame;

		// Both clips are played from an AudioSource added to the main camera.
		myAudioSource = Camera.main.gameObject.AddComponent<AudioSource> ();

		// Shows the first spot and points the arrow at it.
		LoadNextLevel ();
	}

	public void SetDirectionalArrow (DirectionalArrow _directionalArrow)
	{			
		theDirectionalArrow = _directionalArrow;
	}

	public Level GetLevel ()
	{	
		int index = SaveScore.Instance.current_lvl - 1;
				
		if (index >= 0 && index < LevelArray.Length) {
			return LevelArray [index];
		} else {
			return null;
		}
	}

	public void EnteredBothHitSpots (GameObject sender)
	{
		// Reports from spots other than the current one are ignored.
		if (currentParkingSpotGameObject == sender) {
			currentLevelState = LevelState.ShowingCountDown;
		}
	}
	
	public void LeftHitSpots (GameObject sender)
	{
		if (currentParkingSpotGameObject == sender) {
			currentLevelState = LevelState.InGame;
			// Leaving during the countdown restarts it from the full three seconds.
			countDownTimer = baseCountDownTimer;
			timeLabel.text = string.Empty;
		}
	}
	
	private void SetTimesParked (int newTimesParked)
	{
		timesParked = newTimesParked;
						
		// The spot just used is ended before the count is checked, so its parts change even when
		// this parking finishes the level.
		EndCurrentLevel ();
		
		if (!CheckIfEndLevel ()) {
			LoadNextLevel ();
		}
	}
	
	private void EndCurrentLevel ()
	{
		if (currentParkingSpotGameObject.activeSelf) {
			currentParkingSpotGameObject.SetActive (false);
		}
		// Each part that actually changes state spawns the pickup particles at its position and
		// plays the matching clip; parts already in the target state stay silent.
		switch (currentParkingSpot.BehaviourConstructionPart) {
		case ParkingSpot.behaviourObject.SetActive:
			foreach (GameObject go in currentParkingSpot.ConstructionParts) {
				if (!go.activeSelf) {
					go.SetActive (true);
					Instantiate (particles, go.transform.position, Quaternion.identity);
					SetAudio (true);
				}
			}
			break;
		case ParkingSpot.behaviourObject.SetInactive:
			foreach (GameObject go in currentParkingSpot.ConstructionParts) {
				if (go.activeSelf) {
					go.SetActive (false);
					Instantiate (particles, go.transform.position, Quaternion.identity);
					SetAudio (false);
				}
			}
			break;
		default:
			break;
		}
	}
	
	public bool CheckIfEndLevel ()
	{
		// Example: with six spots, the sixth parking sets TimesParked to 6, which meets the length
		// and completes the level.
		if (TimesParked >= GetLevel ().TheParkingSpots.Length) {
			// Completion saves progress and scores before the ad, analytics and finish-view steps.
			SaveScore.Instance.level_comp = true;
			SaveScore.Instance.SaveProgress ();
			SaveScore.Instance.SaveScores ();
			if (!SaveScore.Instance.DisableAds) {
				AdmobAd.Instance ().Init ("ADMOB_AD_UNIT_ID_PLACEHOLDER");
				AdmobAd.Instance ().LoadInterstitialAd ();
			}
			if (Analytics.gua != null) {
				Analytics.gua.sendEventHit ("Levels", SaveScore.Instance.PlayArea + "_" + SaveScore.Instance.current_lvl, "Completed", 20);
			}
			theHudCameraScript.GoToWatch = HUD_CameraScript.GoToWatchSide.Finish;
			return true;
		}
		
		return false;
	}
	
	private void LoadNextLevel ()
	{				
		// Uses the updated timesParked as the index, so after n parkings the spot at index n is
		// shown and the arrow points at it. theDirectionalArrow must already be set through
		// SetDirectionalArrow, because Start calls this method.
		currentParkingSpot = GetLevel ().GetParkingSpot (timesParked);
		if (currentParkingSpot != null) {
			currentParkingSpotGameObject = currentParkingSpot.TheParkingSpot;
			if (!currentParkingSpotGameObject.activeSelf) {
				currentParkingSpotGameObject.SetActive (true);
			}
			theDirectionalArrow.Target = currentParkingSpotGameObject.transform;
		}
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		switch (currentLevelState) {
		case LevelState.ShowingCountDown:
			countDownTimer -= Time.deltaTime;
			
			// The format rounds the remaining time to whole seconds, so 2.6 seconds left reads as
			// 3.
			timeLabel.text = countDownTimer.ToString ("0.");
			
			if (countDownTimer <= 0.0f) {
				// The increment goes through the TimesParked setter, which ends the spot and
				// either loads the next one or finishes the level.
				TimesParked++;
				countDownTimer = baseCountDownTimer;
				timeLabel.text = string.Empty;
				currentLevelState = LevelState.InGame;
			}
			
			break;
		}
	}

	private void SetAudio (bool building)
	{
		// A clip still playing is cut off, so when several parts change in one frame only the last
		// start is heard.
		if (myAudioSource.isPlaying) {
			myAudioSource.Stop ();
		}

		if (building) {
			myAudioSource.clip = buildConstruction;
		} else {
			myAudioSource.clip = collectConstructionMaterials;
		}

		myAudioSource.Play ();
	}
}
