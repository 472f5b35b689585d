using UnityEngine;

/// <summary>
/// The car's flashback state, on "Car". MyCar is the car body.
/// </summary>
public class MainCarScript : MonoBehaviour
{
	public bool FlashBackCrash, FlashBackDrive, ActivateFlashBack, FBD;
	public GameObject MyCar;

	void OnCollisionEnter (Collision collision)
	{
		FlashBackCrash = true;
		SaveScore.Instance.level_failed = true;
		SaveScore.Instance.TotalCarCrash++;
		SaveScore.Instance.save_on_android ();
	}
}
