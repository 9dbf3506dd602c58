/*
 * Shows the volume saved under "Volum" (default 1) on this label. Each slider change is stored
 * there and in MyDefine.volumn, and is applied to six menu buttons' click sounds and to the music
 * source.
 */
using UnityEngine;

public class LVolumeValue : MonoBehaviour
{

	// Use this for initialization
	void Start()
	{
		string volumeFloat = PlayerPrefs.GetFloat("Volum", 1f).ToString();
		gameObject.GetComponent<UILabel>().text = volumeFloat.Substring(0, volumeFloat.Length >= 3 ? 3 : 1);
	}
	
	public void OnSliderChange(float value)
	{
		MyDefine.volumn = value;
		PlayerPrefs.SetFloat("Volum", value);
		gameObject.GetComponent<UILabel>().text = value.ToString().Substring(0, value.ToString().Length >= 3 ? 3 : 1);

		// GameObject.Find returns null for missing or inactive objects, so all six buttons and a
		// "Music"-tagged object must be active while the slider moves.
		GameObject.Find("BBack").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BMap").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BMore").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BPlay").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BRank").GetComponent<UIButtonSound>().volume = value;
		GameObject.Find("BSetting").GetComponent<UIButtonSound>().volume = value;

		GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume = value;
	}
}
