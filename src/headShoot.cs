using UnityEngine;

public class headShoot : MonoBehaviour {
	float theTime;
	bool isShow;
	float oneShowTime = 1.5f;
	/// <summary>
	/// Repeat calls while the sprite is shown do nothing; it hides 1.5 seconds after the first
	/// call.
	/// </summary>
	public void OneShow () {
		if(isShow){
			return;
		}
		isShow = true;
		GetComponent<UISprite>().enabled = true;
	}
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		if(isShow){
			theTime += Time.deltaTime;
			if(theTime > oneShowTime){
				isShow = false;
				theTime = 0;
				GetComponent<UISprite>().enabled = false;
			}
		}
	}
}
