using UnityEngine;

/// <summary>
/// On "UI Root": the flashback offer after a crash, and skipping a level.
/// </summary>
public class LevelComplete : MonoBehaviour
{
	public GameObject FlashBackScreen;
	public bool CanClick;

	void Update ()
	{
		if (SaveScore.Instance.level_failed && !FlashBackScreen.activeSelf) {
			FlashBackScreen.SetActive (true);
		}

		Camera c = GameObject.Find ("UICamera").camera;
		RaycastHit hit;
		Ray ray = c.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {
			MainCarScript car = GameObject.Find ("Car").GetComponent<MainCarScript> ();
			// Uses one owned flashback and starts the rewind, as the tutorial's step 5 does.
			if (hit.transform.name == "FlashBack_btn" && !CanClick && SaveScore.Instance.Bought_FlashBack > 0) {
				SaveScore.Instance.Bought_FlashBack--;
				SaveScore.Instance.TotalUsedFlashback++;
				SaveScore.Instance.FlashBackUsed = true;
				SaveScore.Instance.save_on_android ();
				GameObject.Find ("GoogleGamesManager").GetComponent<GoogleScript> ().CheckAchievements ();
				car.ActivateFlashBack = true;
				CanClick = true;
			}
			// Ends the rewind and drives on from there.
			if (hit.transform.name == "Drive_btn" && CanClick) {
				car.ActivateFlashBack = false;
				car.FlashBackCrash = false;
				car.FlashBackDrive = true;
				car.FBD = true;
				SaveScore.Instance.level_failed = false;
				FlashBackScreen.SetActive (false);
				CanClick = false;
				GameObject tutorial = GameObject.Find ("TutorialScript");
				if (tutorial != null && tutorial.GetComponent<TutorialScript> ().tuttim == 6) {
					tutorial.GetComponent<TutorialScript> ().NextTutorial ();
				}
			}
		}
	}

	/// <summary>
	/// Uses one owned skip, counts the level as finished and plays the next one.
	/// </summary>
	public void SkipLevel ()
	{
		SaveScore.Instance.Bought_SkipLevel--;
		SaveScore.Instance.SaveProgress ();
		if (SaveScore.Instance.current_lvl < Constants.LEVEL_AMOUNT) {
			SaveScore.Instance.current_lvl++;
		}
		SaveScore.Instance.save_on_android ();
		SaveScore.Instance.NextScene = SaveScore.Instance.CurrentScene;
		GameObject.Find ("NGUI_LoadingUP").GetComponent<LoadingScreen> ().OpenClose (2);
	}
}
