/*
 * On click, hands a fixed store page address to Application.OpenURL; Start sets the click sound
 * volume from MyDefine.volumn.
 */
using UnityEngine;

public class LinkProStriker3D : MonoBehaviour
{
	int id;

	void Start()
	{
		this.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}

	void OnClick()
	{
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.professionalstriker3d");
	}
}
