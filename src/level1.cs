/*
 * Level-select button named by its level number. Start reads the highest unlocked level for the
 * current map from PlayerPrefs, with 1 as the default, highlights unlocked buttons and ticks the
 * current level. OnClick moves the tick and sets MyDefine.nowLevel, but only for an unlocked level
 * other than the current one. While the static isCheck is set, each button resyncs its tick every
 * frame for about one second.
 */
using UnityEngine;

public class Level1 : MonoBehaviour {
	private int topLevel;
	private int myLevel;
	private float theTime;

	public static bool isCheck=false;
	// Use this for initialization
	void Start () {
		// The GameObject name must parse as an integer, or int.Parse throws.
		myLevel = int.Parse(this.gameObject.name);
		topLevel = PlayerPrefs.GetInt("blockIDMap" + MyDefine.mapID,1);
		if(topLevel >= myLevel){
			this.gameObject.transform.Find("Background").GetComponent<UISprite>().spriteName = "ng_11";
			this.gameObject.transform.Find("Background").GetComponent<UISprite>().color = new Color(1f,0.8f,0f,1f);
		}
		if(MyDefine.nowLevel == myLevel){
			this.gameObject.transform.Find("CheckSprite").GetComponent<UISprite>().enabled = true;
		}else{
			this.gameObject.transform.Find("CheckSprite").GetComponent<UISprite>().enabled = false;
		}
		this.gameObject.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}
	void OnClick () {
		if(myLevel > topLevel){
			return;
		}
		if(myLevel == MyDefine.nowLevel){
			return;
		}
		// Finds the previous selection by its numeric object name to clear its tick; if no such
		// object exists, nothing is cleared.
		if(GameObject.Find(MyDefine.nowLevel+"") != null){
			GameObject.Find(MyDefine.nowLevel+"").transform.Find("CheckSprite").GetComponent<UISprite>().enabled = false;
		}
		this.gameObject.transform.Find("CheckSprite").GetComponent<UISprite>().enabled = true;
		MyDefine.nowLevel = myLevel;
	}
	// Update is called once per frame
	void Update () {
		if(isCheck){
			theTime += Time.deltaTime;
			if(theTime > 1f){
				isCheck = false;
				theTime = 0f;
			}
			if(MyDefine.nowLevel == myLevel){
				this.gameObject.transform.Find("CheckSprite").GetComponent<UISprite>().enabled = true;
			}else{
				this.gameObject.transform.Find("CheckSprite").GetComponent<UISprite>().enabled = false;
			}
		}
	}
}
