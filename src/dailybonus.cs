/*
 * Grants at most one of seven daily rewards each time this object starts. The day counts from a
 * stored FirstDay, and DailyReward holds how many rewards were already given, so reward i is paid
 * only on day FirstDay + i when exactly i - 1 came before. A granted reward shows its texture,
 * plays a sound, adds money or flashbacks and updates the money label. Without one the object
 * hides itself; otherwise any mouse press sends an analytics event and destroys it.
 */
using UnityEngine;

using System; 

public class dailybonus : MonoBehaviour 
{
	/// <summary>
	/// Indexed by day minus one, so it needs seven entries.
	/// </summary>
	public Texture2D[] dailyBonuses = new Texture2D[7];

	private bool SetThisActive;

	public AudioClip BuySound;
	public AudioSource BuySoundSource;
	
	AudioSource SetUpEngineAudioSource(AudioClip clip, float vol = .5f) {
		AudioSource newAudio = Camera.main.gameObject.AddComponent<AudioSource>();
		newAudio.clip = clip;
		newAudio.volume = vol;
		newAudio.loop = false;
		newAudio.minDistance = 5.0f;
		newAudio.dopplerLevel = 0.0f;
		return newAudio;
	}
	
	// Use this for initialization
	void Start () 
	{
		BuySoundSource = SetUpEngineAudioSource (BuySound, .5f);

		SetThisActive = false;
		// A week that began late in December counts on past the new year's first days.
		int today = System.DateTime.Now.DayOfYear;
		// Example: FirstDay 363 and a non-leap previous year make January 2 count as day 367,
		// which is FirstDay + 4.
		if (today < PlayerPrefs.GetInt("FirstDay"))
			today += DateTime.IsLeapYear(System.DateTime.Now.Year - 1) ? 366 : 365;
		for (int i=1; i<=7; i++) {
			// A missed day means no later day can match, since the stored count no longer equals i
			// - 1.
			if (PlayerPrefs.GetInt("FirstDay") + i == today
			    && PlayerPrefs.GetInt("DailyReward") == i-1)
			{
				PlayerPrefs.SetInt("DailyReward", PlayerPrefs.GetInt("DailyReward") + 1);
				transform.Find ("background").GetComponent<UITexture> ().mainTexture = dailyBonuses [i-1];

				SetThisActive = true;


				BuySoundSource.PlayOneShot(BuySound);
				
				if(i == 1 )
				{SaveScore.Instance.AddMoney(200);}
				
				if(i == 2 )
				{SaveScore.Instance.AddMoney(600);}
				
				if(i == 3 )
				{SaveScore.Instance.AddMoney(1000);}
				
				if(i == 4 )
				{SaveScore.Instance.AddMoney(1600);}
				
				if(i == 5 )
				{SaveScore.Instance.AddMoney(2000);}
				
				if(i == 6 )
				{SaveScore.Instance.AddMoney(3000);}
				
				if(i == 7 )
				{SaveScore.Instance.AddFlashBack(10);}
				
				GameObject MoneyLabel = GameObject.Find("MoneyLabel");
				MoneyLabel.GetComponent<UILabel>().text = SaveScore.Instance.Money.ToString();
				
				break;
			}
		}

		// Deactivating here stops Update from running, so no close event is sent when nothing was
		// granted.
		if (!SetThisActive)
			gameObject.SetActive (false);
	}

	void CloseNow()
	{
		
		// Sends the number of rewards given so far before removing the popup.
		Analytics.gua.sendEventHit("DailyBonus", PlayerPrefs.GetInt("DailyReward").ToString());
		Destroy(gameObject);
	}

	// Update is called once per frame
	void Update () 
	{
		if (Input.GetMouseButtonDown (0)) 
		{
			CloseNow();
		}
	}
}
