/*
 * Tutorial overlay for the two touch sticks. LeftControl calls DeleteLeft and RightControl calls
 * DeleteRight after enough dragging, and each removes that side's background and label. Once both
 * are done, Update saves showGuide as 0 so the guide is skipped later, tells Level, and destroys
 * itself.
 */
using UnityEngine;


public class Guide : MonoBehaviour 
{
	// Use this for initialization
	void Start () 
	{
	}
	
	bool leftOk,rightOk;
	
	void Update()
	{
		if(leftOk&&rightOk)
		{
			PlayerPrefs.SetInt("showGuide",0);
			GameObject.FindGameObjectWithTag("Level").GetComponent<Level>().guideOk=true;
			Destroy(this.gameObject);
		}
	}
	
	public void DeleteLeft()
	{
		if(this.gameObject.transform.Find("leftBackGround"))
		{
			Destroy(this.gameObject.transform.Find("leftBackGround").gameObject);
		}
		
		if(gameObject.transform.Find("LabelLeft"))
		{
			Destroy(gameObject.transform.Find("LabelLeft").gameObject);
		}
		leftOk=true;
	}
	
	public void DeleteRight()
	{
		if(this.gameObject.transform.Find("rightBackGround"))
		{
			Destroy(this.gameObject.transform.Find("rightBackGround").gameObject);
		}
		
		if(gameObject.transform.Find("LabelRight"))
		{
			Destroy(gameObject.transform.Find("LabelRight").gameObject);
		}
		rightOk=true;
	}
}
