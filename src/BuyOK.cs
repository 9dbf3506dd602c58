/*
 * Closes the shop panel and starts the next wave exactly once. Update starts it after more than
 * 0.5 s of scaled time, and a click that comes earlier starts it at once; the generated flag stops
 * a second call.
 */
using UnityEngine;


public class BuyOK : MonoBehaviour 
{
	
	float thetime;
	bool generated;
	float timeToGenerateAWave=0.5f;
	
	// Use this for initialization
	void Start () 
	{
		GetComponent<UIButtonSound>().volume=MyDefine.volumn;
		
		thetime=0;
	    generated=false;
	}
	
	void Update()
	{
		thetime+=Time.deltaTime;
		
		if(thetime>timeToGenerateAWave&&!generated)
		{
			Level.theLevel.GenerateOneWave();
			
			thetime=0;
			generated=true;
		}
	}
	
	void OnClick()
	{
		Destroy(transform.parent.gameObject);
		
		Time.timeScale=1.0f;
		MyDefine.isBuying=false;
		
		if(!generated)
		{
			Level.theLevel.GenerateOneWave();
			generated=true;
		}
	}
}
