// Stand-in for NGUI: the widgets hold what the scripts set, and UIButtonMessage sends its method on a tap.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
}

public class UITexture : MonoBehaviour
{
	public Color color = new Color (1, 1, 1, 1);
	public Texture mainTexture;
}

public class UISlider : MonoBehaviour
{
	public float value = 1;
}

public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center
	}

	public Side side = Side.Center;
	public Vector2 relativeOffset;
}

// Sends functionName to target when the object it sits on is tapped.
public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;

	void OnClick ()
	{
		Engine.Send (target, functionName, null);
	}
}
