/*
 * Each physics step, turns the arrow's back toward Target; outside a game it hides and disables
 * itself.
 */
using UnityEngine;

public class DirectionalArrow : MonoBehaviour {

	public Transform Target;
	private LevelManager theLevelManager;

	void Awake() {
		if (!UtilityFunctions.IsInGame ()) {
			this.renderer.enabled = false;
			this.enabled = false;
		} else {
			theLevelManager = GameObject.Find ("LevelManager").GetComponent<LevelManager> ();
			theLevelManager.SetDirectionalArrow (this);
		}
	}
	
	void FixedUpdate() {
		if (Target != null) {
			transform.LookAt (new Vector3(Target.position.x,Target.position.y, Target.position.z));
			// A half-turn about local y after LookAt leaves the negative z axis facing Target.
			transform.Rotate(new Vector3(0, -180, 0));
		}
	}
}
