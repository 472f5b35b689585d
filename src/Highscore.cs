using UnityEngine;

public class Highscore : MonoBehaviour {
	
	GameObject UI_target;
	
	public UISprite yourSprite;
	//variables to work with
	public int num1;
	public int num2;
	public int num3;
	public int num4;
	public int current_score;
	
	void Start () {
		// Runs once, before this component's first Update call.
		get_scores();
	}

	void get_scores() {
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
