using UnityEngine;

/// <summary>
/// Holds the analytics tracker, created once, on the persistent "SaveScore" object.
/// </summary>
public class Analytics : MonoBehaviour
{
	public static GoogleUniversalAnalytics gua;

	void Awake ()
	{
		if (gua == null) {
			gua = new GoogleUniversalAnalytics (Constants.TRACKING_ID, Constants.APP_NAME, Constants.APP_VERSION);
		}
	}
}
