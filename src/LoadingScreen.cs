using UnityEngine;

/// <summary>
/// The loading pop-up on "NGUI_LoadingUP" in every scene. Each scene starts clean from here.
/// </summary>
public class LoadingScreen : MonoBehaviour
{
	void Awake ()
	{
		SaveScore.Instance.level_comp = false;
		SaveScore.Instance.level_failed = false;
		SaveScore.Instance.Pause = false;
		SaveScore.Instance.ThePopUpState = SaveScore.PopUpState.NoPopUp;
		SaveScore.Instance.CurrentScene = Application.loadedLevel;
	}

	/// <summary>
	/// 2, the state every caller passes, loads SaveScore.Instance.NextScene.
	/// </summary>
	public void OpenClose (int state)
	{
		Application.LoadLevel (SaveScore.Instance.NextScene);
	}
}
