using UnityEngine;

public static class UtilityFunctions
{
	/// <summary>
	/// True in a game level scene: level 1, or another level whose scene number is valid.
	/// </summary>
	public static bool IsInGame ()
	{
		int scene = Application.loadedLevel;
		if (scene == Constants.GAME_LEVEL_1_SCENE_NUMBER) {
			return true;
		}
		return scene > -1 && (scene == Constants.GAME_LEVEL_2_SCENE_NUMBER
			|| scene == Constants.GAME_LEVEL_3_SCENE_NUMBER
			|| scene == Constants.GAME_LEVEL_4_SCENE_NUMBER);
	}

	/// <summary>
	/// GameObject.Find that warns when nothing is found.
	/// </summary>
	public static GameObject SecureGameObjectFind (string name)
	{
		GameObject go = GameObject.Find (name);
		if (go == null) {
			Debug.Log ("Warning: no GameObject named " + name);
		}
		return go;
	}
}
