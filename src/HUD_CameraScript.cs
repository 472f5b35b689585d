/*
 * On a left click, casts a ray from "UICamera" at the pointer and acts on the button hit.
 * "Pause_btn" pauses through SaveScore, stores the car body's velocity in SaveScore.CarVel, and
 * shows and enables the PauseMenuScript on this object. "Cam_btn" advances the tutorial when it
 * waits at step 4. Start gives the main camera an AudioSource for BuySound.
 */
using UnityEngine;

/// <summary>
/// On "UI Root": the in-game buttons that open the pause menu and switch the camera.
/// </summary>
public class HUD_CameraScript : MonoBehaviour
{
	public enum GoToWatchSide
	{
		None,
		Finish
	}

	public GoToWatchSide GoToWatch;
	public AudioClip BuySound;
	public AudioSource BuySoundSource;

	/// <summary>
	/// Each call adds a new AudioSource to the main camera: it plays once, without Doppler, at half
	/// volume unless a volume is given.
	/// </summary>
	AudioSource SetUpEngineAudioSource (AudioClip clip, float vol = .5f)
	{
		AudioSource newAudio = Camera.main.gameObject.AddComponent<AudioSource> ();
		newAudio.clip = clip;
		newAudio.volume = vol;
		newAudio.loop = false;
		newAudio.minDistance = 5.0f;
		newAudio.dopplerLevel = 0.0f;
		return newAudio;
	}

	void Start ()
	{
		BuySoundSource = SetUpEngineAudioSource (BuySound);
	}

	void Update ()
	{
		Camera c = GameObject.Find ("UICamera").camera;
		RaycastHit hit;
		Ray ray = c.ScreenPointToRay (Input.mousePosition);
		if (Input.GetMouseButtonDown (0) && Physics.Raycast (ray, out hit)) {
			// While already paused, a second tap skips this block, so the stored velocity is not
			// overwritten.
			if (hit.transform.name == "Pause_btn" && !SaveScore.Instance.Pause) {
				SaveScore.Instance.SetPause (-1);
				SaveScore.Instance.CarVel = GameObject.Find ("Car").GetComponent<MainCarScript> ().MyCar.rigidbody.velocity;
				PauseMenuScript pauseMenu = GetComponent<PauseMenuScript> ();
				pauseMenu.PauseMenu.SetActive (true);
				pauseMenu.enabled = true;
			}
			// The camera switch is the step the tutorial waits for at tuttim 4.
			if (hit.transform.name == "Cam_btn") {
				GameObject tutorial = GameObject.Find ("TutorialScript");
				if (tutorial != null && tutorial.GetComponent<TutorialScript> ().tuttim == 4) {
					tutorial.GetComponent<TutorialScript> ().NextTutorial ();
				}
			}
		}
	}
}
