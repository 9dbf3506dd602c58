/*
 * Increments MyDefine.nowLevel and reloads the current scene, whose controls read the new level in
 * Start.
 */
using UnityEngine;


public class NextLevel : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	  GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	
	void OnClick()
	{
		MyDefine.nowLevel++;
		
		Application.LoadLevel(Application.loadedLevelName);
	}
}
