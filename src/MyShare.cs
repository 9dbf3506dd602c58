/*
 * Shares a fixed subject and a text that joins it to the app's download URL through NativeShare.
 * Ads.instance must exist before Start runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class MyShare : MonoBehaviour {

	public string screenshotName = "Share.png";

	public string shareText = string.Empty;

	public string shareSubject = "Join me on this game, it's awesome!";

	// Use this for initialization
	void Start () {
		
		shareText = shareSubject + " " + Ads.instance.ThisAppDownloadURL;

	}

	public void ShareText(){

		new NativeShare()

			.SetSubject(shareSubject)
			.SetText(shareText)

			.Share();


	}

}
