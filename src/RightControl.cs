/*
 * Turns a drag on the right 60% of the screen into look input. A touch that begins there outside
 * the fire button's square is tracked by finger id; while aiming, it must also begin left of
 * nearToFarNguiPos. Each Moved frame writes that finger's pixel delta times the sensitivity to the
 * axes, and holding still, lifting or cancelling zeroes them. SetSensitivety and BackSensitivety
 * scale and restore the slider-based sensitivity.
 */
using UnityEngine;


public class RightControl : MonoBehaviour
{
	public  InputItem horizontal;
	public  InputItem vetical;
	
	private float scaleH,scaleV;
	private Vector3 tempPos;
	
	private Vector3 pos=Vector3.zero;
	int screenWidth;
	int count;
	
	int fingerID;
	bool beginTouch;
	Touch theTouch;
	
	float sliderValue=0.5f;
	float sensitivetyH=0.04f;
	float sensitivetyV=0.015f;
	
	Vector2 deltaP;
	
	float offsetTotal;
	int nowLevel;
	bool showGuide;
	
	
	private float oldSensitiveyH;
	private float oldSensitiveyV;
	
	public bool isAiming;
	
	public Transform fireButton;
	private int ftop;
	private int fbottom;
	private int fleft;
	private int fright;
	void Start()
	{
		sliderValue=PlayerPrefs.GetFloat("RValue",0.5f);
		if(sliderValue-0.5f>0.01f)
		{
			// A slider at 1.0 gives 0.08 and 0.03, and one at 0.0 gives 0.02 and 0.0075; values
			// within 0.01 of 0.5 keep the defaults.
			sensitivetyH=0.04f+(sliderValue-0.5f)*0.08f;
			sensitivetyV=0.015f+(sliderValue-0.5f)*0.03f;
		}
		else if(sliderValue-0.5f<-0.01f)
		{
			sensitivetyH=0.04f-(0.5f-sliderValue)*0.04f;
			sensitivetyV=0.015f-(0.5f-sliderValue)*0.015f;
		}
		
		
		scaleH=800f/Screen.width;
		scaleV=480f/Screen.height;
		
		screenWidth=(int)(Screen.width*0.4f);
		
		
		nowLevel=MyDefine.nowLevel;
		if(nowLevel==1&&PlayerPrefs.GetInt("showGuide",1)==1)
		{
			showGuide=true;
		}
		
		// Turns the UI x of 320 into a screen pixel by undoing -400+x*scaleH; on an 800-wide
		// screen it becomes 720.
		nearToFarNguiPos=(int)((nearToFarNguiPos+400)/scaleH);
		
		oldSensitiveyH=sensitivetyH;
		oldSensitiveyV=sensitivetyV;
		
		// These are screen-pixel bounds of a square 49 UI units around the fire button's local
		// position, used to ignore touches that start on it.
		ftop=(int)((fireButton.localPosition.y+fireButtonWidth+240)/scaleV);
		fbottom=(int)((fireButton.localPosition.y-fireButtonWidth+240)/scaleV);
		fleft=(int)((fireButton.localPosition.x-fireButtonWidth+400)/scaleH);
		fright=(int)((fireButton.localPosition.x+fireButtonWidth+400)/scaleH);
		
	}
	
	int nearToFarNguiPos=320;
	int fireButtonWidth=49;
	/// <summary>
	/// times multiplies the values saved at the end of Start, so repeated calls do not compound:
	/// 0.5 turns 0.04 into 0.02.
	/// </summary>
	public void SetSensitivety(float times)
	{
		sensitivetyH=oldSensitiveyH*times;
		sensitivetyV=oldSensitiveyV*times;
	}
	
	public void BackSensitivety()
	{
		sensitivetyH=oldSensitiveyH;
		sensitivetyV=oldSensitiveyV;
	}
	
	void Update()
	{
		if(MyDefine.isStoped)
		{
			horizontal.axis=0;
			vetical.axis=0;
			return;
		}
		if(Level.theLevel.isLevelUp)
		{
			horizontal.axis=0;
			vetical.axis=0;
			return;
		}
		count=Input.touchCount;
		if(!beginTouch)
		{
			for(int i=0;i<count;i++)
			{
				theTouch=Input.touches[i];
				pos=theTouch.position;
				if(pos.x>screenWidth)
				{
					if(theTouch.phase==TouchPhase.Began)
					{
						if(pos.x>fright|| pos.x<fleft||pos.y>ftop||pos.y<fbottom)
						{
							if(isAiming)
							{
								if(pos.x<nearToFarNguiPos)
								{
									beginTouch=true;
									fingerID=theTouch.fingerId;
								}
							}
							else
							{
								beginTouch=true;
							    fingerID=theTouch.fingerId;
							}
						}
					}
				}
			}
		}
		else
		{
			for(int i=0;i<count;i++)
			{
				theTouch=Input.touches[i];
				if(theTouch.fingerId==fingerID)
				{
					if(theTouch.phase==TouchPhase.Moved)
					{
						deltaP=theTouch.deltaPosition;
						
						horizontal.axis=deltaP.x*sensitivetyH;
						vetical.axis=deltaP.y*sensitivetyV;
						
						if(showGuide)
						{
							offsetTotal+=Mathf.Abs(horizontal.axis);
							offsetTotal+=Mathf.Abs(vetical.axis);
							// This sums axis values rather than offsets, so a higher sensitivity
							// clears the right half of the guide sooner.
							if(offsetTotal>5.5f)
							{
								if(GameObject.FindGameObjectWithTag("Guide"))
								{
							  		GameObject.FindGameObjectWithTag("Guide").GetComponent<Guide>().DeleteRight();
								}
								showGuide=false;
							}
						}
					}
					else if(theTouch.phase==TouchPhase.Ended||theTouch.phase==TouchPhase.Canceled)
					{
						beginTouch=false;
						
						horizontal.axis=0;
						vetical.axis=0;
					}
					else if(theTouch.phase==TouchPhase.Stationary)
					{
						horizontal.axis=0;
						vetical.axis=0;
					}
				}
			}
		}
	}
}
