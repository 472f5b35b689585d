/*
 * Holds the construction parts placed on one build spot, grouped by floor, and turns them into a
 * text save string and back. LoadData parses that string and hands each part to
 * AddConstructionAndPrefab. That method instantiates the named prefab under this spot and files
 * it, through AddConstruction, into the per-floor lists built in Awake. SaveData walks the same
 * lists. Awake must run before any of these, because it creates the lists and the
 * ConstructionCalculater, which reads Width, Height and MaxFloors.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Globalization;
using System.Text;

public class ConstructionSpot : MonoBehaviour
{
	
	[SerializeField] private int width;
	[SerializeField] private int height;
	/// <summary>
	/// Sets the number of floor lists; valid floor indices are 0 to maxFloors - 1.
	/// </summary>
	[SerializeField] private int maxFloors = 3;
	[SerializeField] private string id;
	
	private ConstructionCalculater myConstructionCalculator;

	public int Width { get { return width; } }
	public int Height { get { return height; } }
	public int MaxFloors { get { return maxFloors; } }
	public string ID { get { return id; } }
	public ConstructionCalculater MyConstructionCalculator { get { return myConstructionCalculator; } }

	/// <summary>
	/// One list per floor, created in Awake; parts of every level are kept here together, and
	/// SaveData filters them by level.
	/// </summary>
	public List<ConstructionPart>[] construction;


	private static Dictionary<string, int> bu;

	private void Awake ()
	{
		// The spot's own renderer is hidden at run time; only the parts placed on it are drawn.
		renderer.enabled = false;
		construction = new List<ConstructionPart>[maxFloors];
		for (int floor = 0; floor < construction.Length; floor++) {
			construction [floor] = new List<ConstructionPart> ();
		}
		myConstructionCalculator = new ConstructionCalculater (this);
	}

	//ID=Y|Position=X,Y,Z|Rotation=X,Y,Z+ID=Y|Position=X,Y,Z|Rotation=X,Y,Z+>ID=Y|Position=X,Y,Z|Rotation=X,Y,Z

	public void LoadData (string saveData, int level)
	{
		// Position and rotation live outside the part loop and are not reset per part, so a part
		// lacking one of them reuses the previous part's value; only id is cleared. This local id
		// shadows the spot's own id field.
		Vector3 position = Vector3.zero;
		Vector3 rotation = Vector3.zero;
		string id = string.Empty;
				
		// Floors are split on '>' and the index f becomes the floor; empty segments are skipped
		// but still advance f, so "A>>B" puts B on floor 2.
		string[] floors = saveData.Split ('>');
		for (int f = 0; f < floors.Length; f++) {
			string floor = floors [f];
			if (floor != string.Empty) {
				string[] properties;
				string[] partsOnFloor = floor.Split ('+');
				foreach (string property in partsOnFloor) {
					if (property != string.Empty) {
						//we are looking into a single construction part
						id = string.Empty;
						properties = property.Split ('|');
						foreach (string singleProperty in properties) {
							// A property with no '=' or with more than one is logged and skipped,
							// but the part is still added if it has an ID.
							string[] prop = singleProperty.Split ('=');
							if (prop.Length == 2) {
								switch (prop [0]) {
								case "ID":
									id = prop [1];
									break;
								case "Position":
									// Exactly three comma separated numbers are expected; fewer
									// throw. They are read with '.' as SaveData writes them.
									string[] positionDetails = prop [1].Split (',');
									position.x = float.Parse (positionDetails [0], CultureInfo.InvariantCulture);
									position.y = float.Parse (positionDetails [1], CultureInfo.InvariantCulture);
									position.z = float.Parse (positionDetails [2], CultureInfo.InvariantCulture);
									break;
								case "Rotation":
									string[] rotationDetails = prop [1].Split (',');
									rotation.x = float.Parse (rotationDetails [0], CultureInfo.InvariantCulture);
									rotation.y = float.Parse (rotationDetails [1], CultureInfo.InvariantCulture);
									rotation.z = float.Parse (rotationDetails [2], CultureInfo.InvariantCulture);
									break;
								}
							} else {
								Debug.LogError ("The properties string doesn't have a length of 2. The string is: " + singleProperty);
							}
						}
						// Parts without an ID are dropped, and the level argument is applied to
						// every part in the string.
						if (id != string.Empty) {
							AddConstructionAndPrefab (id, level, f, position, rotation);
						}
					}
				}
			}
		}
	}
		
		
	//The big save function
	public string SaveData ()
	{
		StringBuilder SaveDataStringBuilder = new StringBuilder ();
		// The output starts with the spot id and ':', and LoadData expects its string without that
		// prefix.
		SaveDataStringBuilder.Append (id);
		SaveDataStringBuilder.Append (":");
		bool isFilled = false;
		for (int floor = 0; floor < construction.Length; floor++) {
			// Floors are joined by '>' even when empty, so with maxFloors 3 the string always
			// holds two '>' and every floor keeps its index on load.
			if (floor != 0) {
				SaveDataStringBuilder.Append (">");
			}
			foreach (ConstructionPart constructionPart in construction[floor]) {
				// Only parts placed in the current level are written; isFilled records whether any
				// was.
				if (constructionPart != null && constructionPart.Level == SaveScore.Instance.current_lvl) {
					isFilled = true;
					SaveDataStringBuilder.Append ("ID");
					SaveDataStringBuilder.Append ("=");
					SaveDataStringBuilder.Append (constructionPart.ID);
					SaveDataStringBuilder.Append ("|");
					SaveDataStringBuilder.Append ("Position");
					SaveDataStringBuilder.Append ("=");
					SaveDataStringBuilder.Append (constructionPart.transform.localPosition.x.ToString (CultureInfo.InvariantCulture));
					SaveDataStringBuilder.Append (",");
					SaveDataStringBuilder.Append (constructionPart.transform.localPosition.y.ToString (CultureInfo.InvariantCulture));
					SaveDataStringBuilder.Append (",");
					SaveDataStringBuilder.Append (constructionPart.transform.localPosition.z.ToString (CultureInfo.InvariantCulture));
					SaveDataStringBuilder.Append ("|");
					SaveDataStringBuilder.Append ("Rotation");
					SaveDataStringBuilder.Append ("=");
					// Positions keep full float text, but rotations are rounded to whole degrees
					// by "F0". Example: part Wall at (1.5, 0, 2), turned 90 degrees about y on
					// floor 0 of a three-floor spot with id S, gives
					// "S:ID=Wall|Position=1.5,0,2|Rotation=0,90,0+>>".
					SaveDataStringBuilder.Append (constructionPart.transform.localEulerAngles.x.ToString ("F0", CultureInfo.InvariantCulture));
					SaveDataStringBuilder.Append (",");
					SaveDataStringBuilder.Append (constructionPart.transform.localEulerAngles.y.ToString ("F0", CultureInfo.InvariantCulture));
					SaveDataStringBuilder.Append (",");
					SaveDataStringBuilder.Append (constructionPart.transform.localEulerAngles.z.ToString ("F0", CultureInfo.InvariantCulture));
					SaveDataStringBuilder.Append	("+");
				}
			}		
		}
		// A spot with nothing from the current level returns an empty string rather than the id
		// and separators.
		if (!isFilled) {
			return string.Empty;
		} else {
			return SaveDataStringBuilder.ToString ();
		}
	}
		
	//Does all the prefab and construction array work
	public void AddConstructionAndPrefab (string idOfConstruction, int level = 0, int floor = 0,
	                                     Vector3 _position = default(Vector3),
	                                     Vector3 _eulerAngles = default(Vector3))
	{
		// The path is "ConstructionPart/" plus the id, which is the same ID a ConstructionPart
		// derives from its clone name; an unknown id loads null and nothing is added.
		GameObject prefab = Resources.Load<GameObject> ("ConstructionPart/" + idOfConstruction);
		if (prefab != null) {
			GameObject constructionPart = (GameObject)Instantiate (prefab);
			// Parenting comes before setting local position and rotation, so the saved local
			// values are applied relative to this spot.
			constructionPart.transform.parent = this.transform;
			constructionPart.transform.localPosition = _position;
			constructionPart.transform.localEulerAngles = _eulerAngles;
			ConstructionPart constr = constructionPart.GetComponent<ConstructionPart> ();
			if (constr != null) {
				// The default level 0 is out of range for SetLevel, which replaces it with the
				// current level.
				constr.SetLevel (level);
				AddConstruction (constr, floor);
			}
		}
	}

	public void AddConstruction (ConstructionPart ct, int floor)
	{
		// floor must lie between 0 and maxFloors - 1; any other value throws
		// IndexOutOfRangeException.
		construction [floor].Add (ct);
	}

}
