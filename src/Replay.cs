/*
 * Reloads the current scene and leaves MyDefine.nowLevel unchanged.
 */
using UnityEngine;


public class Replay : MonoBehaviour {

	void Start () 
	{
 	 GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	

	void OnClick()
	{
		Application.LoadLevel(Application.loadedLevelName);
	}
}
