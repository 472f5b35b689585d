/*
 * Combines two HitTrigger reports into one parked state. It notifies the LevelManager, found by
 * object name, only when that state changes: once when both spots become occupied, and once when
 * either is left after both were.
 */
using UnityEngine;

public class ParkingSpotTrigger : MonoBehaviour
{
	private LevelManager	theLevelManager;
	
	private bool hitSpot1 = false;
	private bool hitSpot2 = false;

	void Start ()
	{
		GameObject go = GameObject.Find ("LevelManager");
		if (go != null) {
			theLevelManager = go.GetComponent<LevelManager>();
		}
	}
	
	public void EnteredTrigger (HitTrigger.HitSpot hitSpot, bool entered)
	{
		bool wasFullyEntered = (hitSpot1 && hitSpot2);
		
		switch (hitSpot) {
		case HitTrigger.HitSpot.HitSpot1:
			// Each hit spot is one flag, not a count, so with several colliders inside one trigger
			// the first exit clears it.
			if (hitSpot1 == !entered) {
				hitSpot1 = entered;
			}
			break;
		case HitTrigger.HitSpot.HitSpot2:
			if (hitSpot2 == !entered) {
				hitSpot2 = entered;
			}
			break;
		default:
			return;
		}
		
		// Example: entering spot 1 and then spot 2 calls EnteredBothHitSpots; leaving spot 1 then
		// calls LeftHitSpots, and leaving spot 2 afterwards calls nothing.
		if (!wasFullyEntered && hitSpot1 && hitSpot2) {
			//Enter
			theLevelManager.EnteredBothHitSpots (this.gameObject);
		} else if (wasFullyEntered) {
			if (!hitSpot1 || !hitSpot2) {
				//left
				theLevelManager.LeftHitSpots (this.gameObject);
			}
		}
		
		
	}
}
