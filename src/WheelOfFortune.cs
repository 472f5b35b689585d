/*
 * Runs a once-a-day prize wheel in the UI. Start unlocks a spin when the stored day of year
 * differs from today or at least ten stars have been collected, and caches the ten piece objects.
 * Update only records mouse presses; FixedUpdate consumes them and raycasts for the object named
 * WheelOfFortune to begin a spin. While spinning, the wheel sits enlarged at the screen centre,
 * the lit piece advances at a pace set by a shrinking speed, and StopSpin then pays the lit
 * piece's prize. Six seconds later ReturnToPos puts the wheel back in its corner.
 */
using UnityEngine;

public class WheelOfFortune : MonoBehaviour 
{
	/// <summary>
	/// Bounds the wrap-around in RotateNow and its loop over pieces; the reflection lookups only
	/// find fields numbered 1 to 10, so it has to stay within that range.
	/// </summary>
	public int TotalPieces = 10;

	/// <summary>
	/// Piece N stays lit for its holding time divided by RotatingSpeed; for example 0.2 / 4 gives
	/// 0.05 s per piece early in a spin.
	/// </summary>
	public float Piece_1_HoldingTime = 0.2f;
	public float Piece_2_HoldingTime = 0.2f;
	public float Piece_3_HoldingTime = 0.2f;
	public float Piece_4_HoldingTime = 0.2f;
	public float Piece_5_HoldingTime = 0.2f;
	public float Piece_6_HoldingTime = 0.2f;
	public float Piece_7_HoldingTime = 0.2f;
	public float Piece_8_HoldingTime = 0.2f;
	public float Piece_9_HoldingTime = 0.2f;
	public float Piece_10_HoldingTime = 0.2f;

	/// <summary>
	/// StartSpin overwrites this with a random value, so the inspector value is not what drives a
	/// spin.
	/// </summary>
	public float RotatingSpeed = 1.0f;

	/// <summary>
	/// The three star objects blink in turn; the cycle only advances while one of them is active,
	/// since no branch fires when all are off.
	/// </summary>
	public GameObject Stars_1;
	public GameObject Stars_2;
	public GameObject Stars_3;

	private float RotatingTimer;

	private bool Spinning = false;

	public bool AllowSpin = false;

	/// <summary>
	/// One-based index of the lit piece, which is also the prize CheckPrice pays when the spin
	/// stops.
	/// </summary>
	private int ActivatedPiece = 1;

	/// <summary>
	/// Subtracted once per fixed step, not scaled by time; for example a speed of 4.5 falling by
	/// 0.007 runs about 643 steps, roughly 13 s at 50 steps a second.
	/// </summary>
	private float RotatingSpeedDecrease = 1f;

	/// <summary>
	/// Shared by all three blink branches, so it carries over from one phase into the next.
	/// </summary>
	private float StarTimer = 0f;

	private bool Finished = false;
	private float BackTim = 0f;

	// A tap is caught in Update, since a rendered frame may run no fixed step, and used by the next
	// fixed step.
	private bool Tapped = false;
	private Vector2 CornerOffset;

	/// <summary>
	/// Public so that Type.GetField, which finds public instance fields, can reach them by name in
	/// RotateNow.
	/// </summary>
	[HideInInspector] public GameObject WheelPiece_1;
	[HideInInspector] public GameObject WheelPiece_2;
	[HideInInspector] public GameObject WheelPiece_3;
	[HideInInspector] public GameObject WheelPiece_4;
	[HideInInspector] public GameObject WheelPiece_5;
	[HideInInspector] public GameObject WheelPiece_6;
	[HideInInspector] public GameObject WheelPiece_7;
	[HideInInspector] public GameObject WheelPiece_8;
	[HideInInspector] public GameObject WheelPiece_9;
	[HideInInspector] public GameObject WheelPiece_10;

	public AudioClip WheelOfFortuneSound;
	public AudioClip WheelOfFortuneFinishSound;
	public AudioSource WheelOfFortuneSource;

	/// <summary>
	/// Each call adds a new AudioSource to the main camera; playback later goes through PlayOneShot
	/// with an explicit clip.
	/// </summary>
	AudioSource SetUpEngineAudioSource(AudioClip clip) {
		AudioSource newAudio = Camera.main.gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.volume = 0.5f;
		newAudio.loop = false;
		newAudio.minDistance = 5.0f;
		newAudio.dopplerLevel = 0.0f;
		return newAudio;
	}

    void Start () 
	{
		WheelOfFortuneSource = SetUpEngineAudioSource (WheelOfFortuneSound);

		// The anchor offset has to be read before ReturnToPos, because ReturnToPos writes
		// CornerOffset back into the anchor.
		CornerOffset = transform.parent.GetComponent<UIAnchor>().relativeOffset;
		ReturnToPos();
		
		AllowSpin = false;

		// PlayerPrefs.GetInt returns 0 for a missing key and DayOfYear starts at 1, so a first run
		// always unlocks a spin; stored 120 with today 121 also unlocks one.
		if(PlayerPrefs.GetInt("LastDayOfSpin") != System.DateTime.Now.DayOfYear || SaveScore.Instance.StarsCollectedForFreeSpin >= 10)
		{
			PlayerPrefs.SetInt("LastDayOfSpin", System.DateTime.Now.DayOfYear);
			AllowSpin = true;
			
			Stars_1.SetActive(true);
		}

		// Must run before any RotateNow, which reads these fields through reflection.
		WheelPiece_1 = transform.Find ("Piece_1").gameObject;
		WheelPiece_2 = transform.Find ("Piece_2").gameObject;
		WheelPiece_3 = transform.Find ("Piece_3").gameObject;
		WheelPiece_4 = transform.Find ("Piece_4").gameObject;
		WheelPiece_5 = transform.Find ("Piece_5").gameObject;
		WheelPiece_6 = transform.Find ("Piece_6").gameObject;
		WheelPiece_7 = transform.Find ("Piece_7").gameObject;
		WheelPiece_8 = transform.Find ("Piece_8").gameObject;
		WheelPiece_9 = transform.Find ("Piece_9").gameObject;
		WheelPiece_10 = transform.Find ("Piece_10").gameObject;

	}

	void StartSpin()
	{
		RotatingTimer = 0f;
		ActivatedPiece = 1;

		RotatingSpeed = Random.Range(3f, 6f);
		RotatingSpeedDecrease = Random.Range(.005f, .009f);

		// Stars are reset and saved at the start, so the spin is used up even if it never
		// finishes.
		SaveScore.Instance.StarsCollectedForFreeSpin = 0;
		SaveScore.Instance.save_on_android ();

		Spinning = true;
	}

	void StopSpin()
	{
		WheelOfFortuneSource.volume = 1f;
		WheelOfFortuneSource.PlayOneShot (WheelOfFortuneFinishSound);

		Spinning = false;
		CheckPrice();

		Finished = true;
	}

	void FixedUpdate () 
	{
		if (Finished) 
		{
			// Inside FixedUpdate, Time.deltaTime gives the fixed step length, so these timers
			// count real seconds.
			BackTim += Time.deltaTime;
			if(BackTim>6)
			{
				BackTim = 0;
				Finished = false;
			ReturnToPos();
			}
			StarTimer += Time.deltaTime;
			if (StarTimer > .25f) 
			{
				StarTimer = 0f;
				if (Stars_1.activeSelf) {
					Stars_1.SetActive (false);
					Stars_2.SetActive (true);
					Stars_3.SetActive (false);
				} else if (Stars_2.activeSelf) {
					Stars_1.SetActive (false);
					Stars_3.SetActive (true);
					Stars_2.SetActive (false);
				} else if (Stars_3.activeSelf) {
					Stars_2.SetActive (false);
					Stars_1.SetActive (true);
					Stars_3.SetActive (false);
				}
			}
		}







		if (AllowSpin) 
		{
			Camera ourCamera = GameObject.Find("UICamera").camera;				
			RaycastHit hit;		
			Ray ray = ourCamera.ScreenPointToRay(Input.mousePosition);

			// The ray follows the current mouse position, not where the press happened.
			if (Tapped && Physics.Raycast (ray, out hit)) 
			{
				if (hit.transform.name == "WheelOfFortune") 
				{
					AllowSpin = false;
					StartSpin();
				}
			}
			// Cleared after each check so that one press starts at most one spin.
			Tapped = false;


			StarTimer += Time.deltaTime;
			// While waiting for a tap the stars blink at half the speed used during and after a
			// spin.
			if (StarTimer > .5f) 
			{
				StarTimer = 0f;
				if (Stars_1.activeSelf) {
					Stars_1.SetActive (false);
					Stars_2.SetActive (true);
					Stars_3.SetActive (false);
				} else if (Stars_2.activeSelf) {
					Stars_1.SetActive (false);
					Stars_3.SetActive (true);
					Stars_2.SetActive (false);
				} else if (Stars_3.activeSelf) {
					Stars_2.SetActive (false);
					Stars_1.SetActive (true);
					Stars_3.SetActive (false);
				}
			}

		}

		if (Spinning) {

			// This is reapplied every step while spinning. ReturnToPos undoes it back to
			// bottom-right at its first offset and 0.5 scale.
			transform.parent.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;
			transform.parent.GetComponent<UIAnchor>().relativeOffset = new Vector2(0, 0.05f);
			
			transform.localPosition = new Vector3(0,0,0);
			transform.localScale = new Vector3(1.5f,1.5f,1.5f);


			RotatingTimer += Time.deltaTime;
			// The holding time for the lit piece is read by building its field name, such as
			// Piece_3_HoldingTime.
			if (RotatingTimer > (float)this.GetType().GetField("Piece_" + ActivatedPiece + "_HoldingTime").GetValue(this)/RotatingSpeed)
			{
				RotatingTimer = 0f;
				RotateNow();
			}

			RotatingSpeed -= RotatingSpeedDecrease;
			// The spin ends on the first step the speed goes negative, and whichever piece is lit
			// at that moment is the prize.
			if (RotatingSpeed < 0f) 
			{
				RotatingSpeed = 0f;
				StopSpin();
			}


			StarTimer += Time.deltaTime;
			if (StarTimer > .25f) 
			{
				StarTimer = 0f;
				if (Stars_1.activeSelf) {
					Stars_1.SetActive (false);
					Stars_2.SetActive (true);
					Stars_3.SetActive (false);
				} else if (Stars_2.activeSelf) {
					Stars_1.SetActive (false);
					Stars_3.SetActive (true);
					Stars_2.SetActive (false);
				} else if (Stars_3.activeSelf) {
					Stars_2.SetActive (false);
					Stars_1.SetActive (true);
					Stars_3.SetActive (false);
				}
			}

		}
	}

	void Update ()
	{
		if (Input.GetMouseButtonDown (0))
			Tapped = true;
	}

	void ReturnToPos()
	{
		transform.parent.GetComponent<UIAnchor>().side = UIAnchor.Side.BottomRight;
		transform.parent.GetComponent<UIAnchor>().relativeOffset = CornerOffset;


		transform.localPosition = new Vector3(-141, 296, 0);
		transform.localScale = new Vector3(.5f,.5f,.5f);


		Stars_1.SetActive (false);
		Stars_2.SetActive (false);
		Stars_3.SetActive (false);
	}

	/// <summary>
	/// Advances the lit piece, wrapping 10 back to 1 when TotalPieces is 10, and shows only that
	/// piece.
	/// </summary>
	void RotateNow()
	{
		WheelOfFortuneSource.volume = .4f;
		WheelOfFortuneSource.PlayOneShot (WheelOfFortuneSound);

		ActivatedPiece++;

		if (ActivatedPiece > TotalPieces)
			ActivatedPiece = 1;

		for (int i=1; i<=TotalPieces; i++) {
			GameObject WP = (GameObject)this.GetType().GetField("WheelPiece_" + i).GetValue(this);
			if (i == ActivatedPiece) {
				WP.SetActive(true);
			} else {
				WP.SetActive(false);
			}
		}
		
	}

	/// <summary>
	/// For example, piece 7 adds 1000 money and piece 5 adds one skip and one flashback.
	/// </summary>
	public void CheckPrice()
	{
		if (ActivatedPiece == 1) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddMoney(200);
		}
		
		if (ActivatedPiece == 2) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddFlashBack(1);
		}
		
		if (ActivatedPiece == 3) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddMoney(150);
		}
		
		if (ActivatedPiece == 4) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddMoney(50);
		}
		
		if (ActivatedPiece == 5) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddSkip(1);
			SaveScore.Instance.AddFlashBack(1);
		}
		
		if (ActivatedPiece == 6) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddMoney(500);
		}
		
		if (ActivatedPiece == 7) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddMoney(1000);
		}
		
		if (ActivatedPiece == 8) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddMoney(100);
		}
		
		if (ActivatedPiece == 9) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddMoney(10);
		}
		
		if (ActivatedPiece == 10) 
		{
			Debug.Log("Price: " + ActivatedPiece);
			SaveScore.Instance.AddSkip(1);
		}

		// Needs an object named MoneyLabel in the scene to show the new total.
		GameObject MoneyLabel = GameObject.Find("MoneyLabel");
		MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();

	}





}
