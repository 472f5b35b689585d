/*
 * Holds ConstructionCalculater, a helper that each ConstructionSpot creates for itself, and
 * ConstructionPart, the component on placed parts that records the part's prefab ID and the level
 * it was placed in.
 */
using UnityEngine;

public class ConstructionCalculater
{
		
	private ConstructionSpot parentClass;
		
	//fields, keeping track of our own construction
	private int houseWidth;
	private int houseHeight;
	private int houseFloors;
	private int amountOfWindows;
	private int amountOfDoors;
		
	//the visual data array
	public ConstructionPart[,,] construction;
		
	public ConstructionCalculater(ConstructionSpot _parent)
	{
		//set parent class
		parentClass = _parent;
			
		//construct our data array
		construction = new ConstructionPart[parentClass.Width,parentClass.Height,parentClass.MaxFloors];
			
	}
		
	public int HouseWidth { get { return houseWidth; } }
	public int HouseHeight { get { return houseHeight; } }
	public int HouseFloors { get { return houseFloors; } }
	public int AmountOfWindows { get { return amountOfWindows; } }
	public int AmountOfDoors { get { return amountOfDoors; } }
		
	public void UpdateConstruction ()
	{
			
		for (int _floor = 0; _floor < parentClass.MaxFloors; _floor ++) {
				
		}
			
	}
		
}

public class ConstructionPart : MonoBehaviour
{
		
	[SerializeField] private Vector3 scale;
		
	private string id;
	private int level;
		
	public Vector3 Scale { get { return scale; } }
	public string ID { get { return id; } }
	public int Level { get { return level; } }

	protected virtual void Awake ()
	{
		// Instantiate names a copy after its prefab plus "(Clone)", so a clone of Wall gets ID
		// Wall, the name ConstructionSpot reloads it by. Subclasses overriding Awake need to call
		// this base version to keep the ID.
		id = gameObject.name.Replace ("(Clone)", string.Empty);
	}

	public void SetLevelToCurrent ()
	{
		SetLevel (SaveScore.Instance.current_lvl);
	}

	public void SetLevel (int levelInWhichThisIsPlaced)
	{
		//so no level messes this up
		if (levelInWhichThisIsPlaced <= 0 || levelInWhichThisIsPlaced > Constants.LEVEL_AMOUNT) {
			levelInWhichThisIsPlaced = SaveScore.Instance.current_lvl;
		}
			
		level = levelInWhichThisIsPlaced;
	}
		
}
