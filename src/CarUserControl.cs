using UnityEngine;

/// <summary>
/// The car body's settings.
/// </summary>
public class CarUserControl : MonoBehaviour
{
	/// <summary>
	/// Applies the quality setting: the reflection is rendered only with HighQualityCars 1.
	/// </summary>
	public void SetCarCustomization ()
	{
		bool highQuality = PlayerPrefs.GetInt ("HighQualityCars") == 1;
		foreach (RenderCubemapReflection reflection in GetComponentsInChildren<RenderCubemapReflection> ()) {
			reflection.enabled = highQuality;
			if (highQuality) {
				reflection.Regenerate ();
			}
		}
	}
}
