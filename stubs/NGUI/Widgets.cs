// Stand-in for the NGUI interface library's widgets: plain components holding the values the
// scripts set and read (no drawing).
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
	public Color color = Color.white;
}

/// <summary>A slider; moving it is the host's to deliver, as OnSliderChange(value) to its receiver.</summary>
public class UISlider : MonoBehaviour
{
	public float sliderValue;
}

public class UIButtonSound : MonoBehaviour
{
	public float volume = 1f;
}

public static class NGUITools
{
	/// <summary>An int from min to max, both ends included.</summary>
	public static int RandomRange(int min, int max)
	{
		return Random.Range(min, max + 1);
	}
}
