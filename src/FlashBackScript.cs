using UnityEngine;
using System.Collections.Generic;

public class FlashBackScript : MonoBehaviour {
    public List<Vector3> FlashBackPositionList = new List<Vector3>(); //list of positions to follow
    public List<int> FlashBackScoreList = new List<int>(); //list to count back the score
    public List<Vector3> FlashBackRotationList = new List<Vector3>(); //list of rotations to count back rotation
    public float IntervalSteps = .25f; //the time interval between each add to the lists above
    public bool ActivateFlashBack, NoArrayLimit; //flashback activation bool
    private int Ammount; //only for debuging use
    public int FlashBackAmmount, FlashBackScoreAmmount; //the position of which list point the car is to follow if the respect is active
    public bool UpdateWithoutSkip = true; 
    public int ArrayLength = 30; //the nummber of times to add to the arrays to give the flashback a good "in front" space to follow instead of right at it
    public bool DeletePoints; 
    private float tim;
    private int ResetFlashBackDrive;
    private bool ResetBoolFlashBackDrive;
    private bool ResetOnPress;
    private MainCarScript MCS;
    private bool PositionSet;
    private GameObject NGUISlider;
    private int FrameSkip; //amount of frames skipped at a time on updates

    void Awake() {
        // Rewind is switched off in menu and loading scenes.
        if (Application.loadedLevelName == "CustomizeMenu" || Application.loadedLevelName == "LoadingScene" || Application.loadedLevelName == "LoadingSceneUp" || Application.loadedLevelName == "menu"){
			enabled = false;
			gameObject.SetActive (false);
		}
	}
	
	void Start () {
		MCS = GameObject.Find ("Car").GetComponent<MainCarScript>();
		AddWP();
		tim = 0;
		Ammount ++;

	}
	
	void AddWP() {
		if (!NoArrayLimit) {
						// Pre-fills ArrayLength copies so the lists start full; each later sample
						// drops the oldest, keeping the length fixed.
						for (int i = ArrayLength; i > 0; i--) {
								FlashBackPositionList.Add (transform.position);
								FlashBackRotationList.Add (transform.localEulerAngles);
								FlashBackScoreList.Add (SaveScore.Instance.current_score);

						}
				} else {
						FlashBackPositionList.Add (transform.position);
						FlashBackRotationList.Add (transform.localEulerAngles);
						// With no limit the lists only grow, and the score starts at 1000.
						FlashBackScoreList.Add (1000);

				}
	}

	void RemoveWP() {
		FlashBackPositionList.Clear();
		FlashBackRotationList.Clear();
		FlashBackScoreList.Clear();
		FlashBackPositionList.Add (transform.position);
		FlashBackRotationList.Add (transform.localEulerAngles);
		FlashBackScoreList.Add (SaveScore.Instance.current_score);
	}

	// Update is called once per frame
	void Update () {
		// On a crash the latest entry is overwritten once, and PositionSet stops sampling until
		// FlashBackDrive restarts the lists.
		if (MCS.FlashBackCrash && PositionSet == false){
		FlashBackPositionList[FlashBackPositionList.Count - 1] = transform.position;
		FlashBackRotationList[FlashBackRotationList.Count - 1] = transform.localEulerAngles;
		FlashBackScoreList[FlashBackScoreList.Count - 1] = SaveScore.Instance.current_score;
		PositionSet = true;
		}
		if (MCS.FlashBackDrive && PositionSet){
			// Leaves one entry, then AddWP appends ArrayLength more, so ArrayLength+1 in total.
			RemoveWP();
			AddWP();
			PositionSet = false;
		}

		if (MCS.ActivateFlashBack) {
				ActivateFlashBack = true;
				PlayerPrefs.SetInt ("ActivateFlashBack", 1);
				Camera.main.GetComponent<GrayscaleEffect>().enabled = true;
		} else {
				ActivateFlashBack = false;
				PlayerPrefs.SetInt ("ActivateFlashBack", 0);
				Camera.main.GetComponent<GrayscaleEffect>().enabled = false;
		}
		
		// FBD is a one-shot request; FlashBackDrive clears after 16 frames of counting.
		if (MCS.FBD) {
			MCS.FBD = false;
			ResetBoolFlashBackDrive = true;
		}

		if (MCS.FlashBackDrive && ResetBoolFlashBackDrive) {
				ResetFlashBackDrive ++;
				if (ResetFlashBackDrive > 15) {
						ResetFlashBackDrive = 0;
						ResetBoolFlashBackDrive = false;
						MCS.FlashBackDrive = false;
				}

		}

		
		if (SaveScore.Instance.Pause) {
				// Freezes the car so physics cannot move it while paused.
				rigidbody.constraints = RigidbodyConstraints.FreezePosition | RigidbodyConstraints.FreezeRotation;
		} else {
				rigidbody.constraints = RigidbodyConstraints.None;
		}

		// FrameSkip cycles 0 to 3, so this block runs every 4th frame and tim only gains that
		// frame's deltaTime. At 60 fps an IntervalSteps of .25 means about one sample per second.
		if (FrameSkip == 0) {
				if (!SaveScore.Instance.Pause && !ActivateFlashBack && !PositionSet && UpdateWithoutSkip) { //add positions normally
						tim += Time.deltaTime;

						if (tim >= IntervalSteps) {
								tim = 0;
				
								// A new position is only kept after moving 0.1 or more in x or z;
								// the score is sampled every interval.
								if (!RoughlyEqual (transform.position.x, FlashBackPositionList [FlashBackPositionList.Count - 1].x) || !RoughlyEqual (transform.position.z, FlashBackPositionList [FlashBackPositionList.Count - 1].z)) {
										if (!NoArrayLimit) {
												// Overwriting the last entry and then appending
												// leaves the last two entries equal; index Count-1
												// is never replayed below.
												FlashBackPositionList [FlashBackPositionList.Count - 1] = transform.position;
												FlashBackRotationList [FlashBackRotationList.Count - 1] = transform.localEulerAngles;
												FlashBackPositionList.RemoveAt (0);
												FlashBackRotationList.RemoveAt (0);
										}
										FlashBackPositionList.Add (transform.position);
										FlashBackRotationList.Add (transform.localEulerAngles);
								}
				
								FlashBackScoreList [FlashBackScoreList.Count - 1] = SaveScore.Instance.current_score;
								if (!NoArrayLimit) {FlashBackScoreList.RemoveAt (0);}
								FlashBackScoreList.Add (SaveScore.Instance.current_score);
						}
				}
				if (ActivateFlashBack == true) { //follow the lists to count back what the player has done
						
						// ResetOnPress is set while rewind is off, so the first active frame resets
						// the slider to 1 and the indices to the newest entry.
						if (ResetOnPress) { //reset flashback variables on press
								NGUISlider = GameObject.Find ("NGUISlider");
								NGUISlider.GetComponent<UISlider>().value = 1;
								ResetOnPress = false;
								FlashBackScoreAmmount = FlashBackScoreList.Count - 1;
								FlashBackAmmount = FlashBackPositionList.Count - 1;
						}
						
						if (FlashBackAmmount >= 0 && FlashBackAmmount < FlashBackPositionList.Count - 1) { //if the flashback ammount is not -1 move car to the FlashBackAmmount inteteger in the lists above
								transform.position = FlashBackPositionList [FlashBackAmmount];
								transform.localEulerAngles = FlashBackRotationList [FlashBackAmmount];
						}

						if (FlashBackScoreAmmount >= 0 && FlashBackScoreAmmount < FlashBackScoreList.Count - 1){ //if the flashbackscoreammount is not -1  lower the score to the current FlashBackScoreAmmount integer
								GameObject ScoreCounter = GameObject.Find ("ScoreCounterScript");
								SaveScore.Instance.current_score = FlashBackScoreList[FlashBackScoreAmmount];
								// The counter's own fields are set too so the shown score follows
								// the rewind.
								ScoreCounter.GetComponent<score_counter>().tim1 = FlashBackScoreList[FlashBackScoreAmmount];
								ScoreCounter.GetComponent<score_counter>().current_score = FlashBackScoreList[FlashBackScoreAmmount];
						}
						NGUISlider = GameObject.Find ("NGUISlider");
						if (NGUISlider != null) { //if the forwards/backwards bar horizontal scroller is active
								// Index is ceil(value*(Count-1))-1; with Count 31, value 1 gives
								// 29, 0.5 gives 14, and 0 gives -1, which moves nothing.
								FlashBackAmmount = Mathf.CeilToInt(NGUISlider.GetComponent<UISlider> ().value * (FlashBackPositionList.Count - 1)) - 1; //sets flashback ammount to the corrisponding position in the array
								FlashBackScoreAmmount = Mathf.CeilToInt(NGUISlider.GetComponent<UISlider> ().value * (FlashBackScoreList.Count - 1)) - 1; //sets flashback score ammount to the corrisponding position in the array
						}
				} else {
						ResetOnPress = true;
				}
				
				if (FrameSkip == 0 || UpdateWithoutSkip == true) {
						FrameSkip++;
				}
		} else {
				FrameSkip++;
				if (FrameSkip > 3) {
						FrameSkip = 0;
				}
		}

	}


	bool RoughlyEqual(float a, float b ){
		float Min = .1f; //min difference allowed between the floats
		return (Mathf.Abs(a - b) < Min); //return if the difference is smaller than the given minimum
		
	}


}
