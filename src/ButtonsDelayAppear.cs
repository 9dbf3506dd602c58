/*
 * AppearButtons activates each object in theButtons in array order, so every entry must be
 * assigned.
 */
using UnityEngine;


public class ButtonsDelayAppear : MonoBehaviour {
	
	public GameObject[] theButtons;
	

	// Use this for initialization
	void Start () {
		
	}
	
	public void AppearButtons()
	{
	    
		for(int i=0;i<theButtons.Length;i++)
		{
			theButtons[i].SetActive(true);
		}
	}
}
