/*
 * Forwards this trigger collider's enter and exit events to a ParkingSpotTrigger, tagged with
 * which of the two hit spots this one is.
 */
using UnityEngine;

public class HitTrigger : MonoBehaviour
{

	public enum HitSpot
	{
		None,
		HitSpot1,
		HitSpot2
	}
	
	[SerializeField] private ParkingSpotTrigger myParkingSpotTrigger;

	[SerializeField] private HitSpot myHitSpot;
	
	void OnTriggerEnter (Collider other)
	{
		myParkingSpotTrigger.EnteredTrigger (myHitSpot, true);
	}
	
	void OnTriggerExit (Collider other)
	{
		myParkingSpotTrigger.EnteredTrigger (myHitSpot, false);
	}
	
}
