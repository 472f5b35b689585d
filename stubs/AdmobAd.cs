// Stand-in for the AdMob ads plug-in: prints what it is asked and shows no ad.
using System;

public class AdmobAd
{
	static AdmobAd instance;

	public static AdmobAd Instance ()
	{
		if (instance == null)
			instance = new AdmobAd ();
		return instance;
	}

	public void Init (string adUnitId)
	{
		Console.WriteLine ("AdmobAd: init " + adUnitId);
	}

	public void LoadInterstitialAd ()
	{
		Console.WriteLine ("AdmobAd: interstitial ad loaded");
	}
}
