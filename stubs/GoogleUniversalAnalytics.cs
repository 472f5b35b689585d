// Stand-in for the Google Universal Analytics plug-in: keeps and prints each hit; no network.
using System;
using System.Collections.Generic;

public class GoogleUniversalAnalytics
{
	public readonly List<string> Hits = new List<string> ();

	public GoogleUniversalAnalytics (string trackingId, string appName, string appVersion)
	{
		Console.WriteLine ("Analytics: " + appName + " " + appVersion + " tracked as " + trackingId);
	}

	public void sendEventHit (string eventCategory, string eventAction)
	{
		Hit (eventCategory + "/" + eventAction);
	}

	public void sendEventHit (string eventCategory, string eventAction, string eventLabel, int eventValue)
	{
		Hit (eventCategory + "/" + eventAction + "/" + eventLabel + "/" + eventValue);
	}

	void Hit (string hit)
	{
		Hits.Add (hit);
		Console.WriteLine ("Analytics: event " + hit);
	}
}
