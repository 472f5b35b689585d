using UnityEngine;

/// <summary>
/// Alpha bounces between MinFade and MaxFade, overshooting each bound by up to one step.
/// </summary>
public class FinishSpotFader : MonoBehaviour {
	bool Switch;
	public float MinFade = 0.1f;
	public float MaxFade = 0.2f;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		Color color = renderer.material.color;
		
		if (Switch) {
			// Fixed per-frame step: 0.1 to 0.2 takes about 50 frames.
			color.a -= 0.002f;
			if (color.a < MinFade) {
				Switch = false;
			}
		} else {
			color.a += 0.002f;
			if (color.a > MaxFade) {
				Switch = true;
			}
		}
		
		renderer.material.color = color;
	}
}
