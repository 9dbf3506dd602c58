/*
 * Sets up the menu. Awake loads the saved unlocked level for the current map into
 * MyDefine.nowLevel, along with the saved volume. Start unpauses the game and shows the rate panel
 * when returning, if showRatePanel is 1 (its default). It then marks the return target and shows
 * the banner ad.
 */
using UnityEngine;

public class Menu : MonoBehaviour {
	public GameObject ratePanel;
	// Use this for initialization
	void Awake () {
		if(MyDefine.mapID == 1){
			MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap1",1);
		}else if(MyDefine.mapID == 2){
			MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap2",1);
		}else if(MyDefine.mapID == 3){
			MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap3",1);
		}else if(MyDefine.mapID == 31){
			// Maps other than 1, 2, 3 and 31 keep the previous nowLevel.
			MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap31",1);
		}
		MyDefine.volumn = PlayerPrefs.GetFloat("Volum",1f);
	}
	private bool isBack;
	private float theTime;
	void Start () {
		MyDefine.isStoped = false;
		isBack = MyDefine.isBack;
		if(isBack && PlayerPrefs.GetInt("showRatePanel",1) == 1){
			GameObject newRatePanel = (GameObject)GameObject.Instantiate(ratePanel);
			newRatePanel.transform.parent = GameObject.Find("Panel").transform;
			newRatePanel.transform.localPosition = new Vector3(0,0,0);
			newRatePanel.transform.localScale = new Vector3(1,1,1);
		}
		MyDefine.isBackToWelcome = true;
		Ads.instance.ShowBanner();
	}
}
