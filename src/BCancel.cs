using UnityEngine;


public class BCancel : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	  GetComponent<UIButtonSound>().volume=MyDefine.volumn;
	}
	
	/// <summary>
	/// Removes the pause panel and restores timeScale and isStoped so the controls resume.
	/// </summary>
	void OnClick()
	{
		Destroy(transform.parent.gameObject);
		
		Time.timeScale=1.0f;
		MyDefine.isStoped=false;
		
	
	}
	
	void LateUpdate()
	{
		// The Back key closes the pause panel the same way as a tap. LateUpdate comes after every
		// Update, so BStop sees this key press while still paused and does not pause again.
		if(Input.GetKeyDown(KeyCode.Escape))
	   {
		Destroy(transform.parent.gameObject);
		
		Time.timeScale=1.0f;
		MyDefine.isStoped=false;
	   }
	}
}
