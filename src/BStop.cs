/*
 * Pauses the game from its button or the Escape key, unless it is already paused or the shop is
 * open. It sets MyDefine.isStoped, may show an ad, and 0.2 s later instantiates the pause panel
 * under "Panel" and freezes time; BCancel undoes all of this.
 */
using UnityEngine;


public class BStop : MonoBehaviour 
{
	public GameObject stopPanel;
	public GameObject waittingLabel;
	// Use this for initialization
	void Start () 
	{
	GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	
	
	void ShowStopPanel()
	{
		GameObject theStopPanel=Instantiate(stopPanel) as GameObject;
	    theStopPanel.transform.parent=GameObject.Find("Panel").transform;
	    theStopPanel.transform.localPosition=new Vector3(0,0,0);
	    theStopPanel.transform.localScale=new Vector3(1,1,1);
		
		// Time is frozen only once the panel exists, because the 0.2 s Invoke runs on scaled time
		// and would stall if timeScale were zeroed first.
		Time.timeScale=0.0f;
	}
	
	void ShowWaittingLabel()
	{
		GameObject theWaittingLabel=Instantiate(waittingLabel) as GameObject;
	    theWaittingLabel.gameObject.GetComponent<UILabel>().text="Waitting Pause !";
	    theWaittingLabel.transform.parent=GameObject.Find("Panel").transform;
	    theWaittingLabel.transform.localPosition=new Vector3(0,71,0);
	    theWaittingLabel.transform.localScale=new Vector3(1,1,1);
	}
	
	void OnClick()
	{
		if(MyDefine.isStoped||MyDefine.isBuying)
			return;
			
		MyDefine.isStoped=true;

		if(Ads.instance.HasAD())
		{
			Ads.instance.ShowOtherAD();
		}
		
		Invoke("ShowStopPanel",0.2f);
		
	}
	
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
	   {
		if(MyDefine.isStoped||MyDefine.isBuying)
			return;
			
		MyDefine.isStoped=true;

		if(Ads.instance.HasAD())
		{
			Ads.instance.ShowOtherAD();
		}
		
		Invoke("ShowStopPanel",0.2f);

	   }
	}
}
