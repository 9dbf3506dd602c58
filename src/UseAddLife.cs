/*
 * Each click passes the life use on to Level.theLevel.UseAddLife.
 */
using UnityEngine;


public class UseAddLife : MonoBehaviour
{
	// Use this for initialization
	void Start () 
	{
	GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	
	
	void OnClick()
	{
		Level.theLevel.UseAddLife();
	}
}
