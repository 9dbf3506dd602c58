/*
 * Shows the sensitivity saved under "LValue" (default 0.5) on this label, and saves each slider
 * change back under that key.
 */
using UnityEngine;

public class LSensitivityValue : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		string sensitivityFloat = PlayerPrefs.GetFloat("LValue", 0.5f).ToString();
		// For example, 0.75 shows as "0.7" and 1 shows as "1".
		gameObject.GetComponent<UILabel>().text = sensitivityFloat.Substring(0, sensitivityFloat.Length >= 3 ? 3 : 1);
	}
	
	public void OnSliderChange(float value)
	{
		PlayerPrefs.SetFloat("LValue", value);
		gameObject.GetComponent<UILabel>().text = value.ToString().Substring(0, value.ToString().Length >= 3 ? 3 : 1);
	}
}
