/*
 * Turns a touch in the left 40% of the screen, below top, into a floating movement stick. The
 * stick sprite appears where the finger lands. Dragging that finger moves the sprite up to 48
 * units and writes the scaled offset into the horizontal and vetical axes. Lifting the finger, a
 * pause or a level-up zeroes both axes.
 */
using UnityEngine;


public class LeftControl : MonoBehaviour
{
	
	public  InputItem horizontal;
	public  InputItem vetical;
	
	private float scaleH,scaleV;
	
	private float offH,offV;
	private Vector3 tempPos;
	private Vector3 pos=Vector3.zero;
	int screenWidth;
	int count;
	
	int fingerID;
	bool beginTouch;
	Touch theTouch;
	
	private Transform theLeftButtonTransfrom;
	private UISprite theButtonSprite;
	
	float top;

	float sliderValue;
	float sensitivetyH=0.1f;
	float sensitivetyV=0.1f;
	int buttonMaxOffset=48;
	Vector3 beginNguiPos=Vector3.zero;
	

	float offsetTotal;
	int nowLevel;
	bool showGuide;
	void Start()
	{
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject ot = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		sliderValue=PlayerPrefs.GetFloat("LValue",0.5f);
		if(sliderValue-0.5f>0.01f)
		{
			// A slider at 1.0 gives 0.1+0.5*0.2=0.2 and one at 0.0 gives 0.1-0.5*0.1=0.05; values
			// within 0.01 of 0.5 keep 0.1.
			sensitivetyH=0.1f+(sliderValue-0.5f)*0.2f;
		}
		else if(sliderValue-0.5f<-0.01f)
		{
			sensitivetyH=0.1f-(0.5f-sliderValue)*0.1f;
		}
		sensitivetyV=sensitivetyH;
		

		theLeftButtonTransfrom=GameObject.Find("LeftControl").transform;
		theButtonSprite=theLeftButtonTransfrom.GetComponent<UISprite>();
		
		// These factors map screen pixels into an 800x480 UI space centred on the origin, as
		// -400+x*scaleH and -240+y*scaleV. On a 1600x960 screen, pixel (400,240) maps to
		// (-200,-120).
		scaleH=800f/Screen.width;
		scaleV=480f/Screen.height;
		
		
		screenWidth=(int)(Screen.width*0.4f);
		
		nowLevel=MyDefine.nowLevel;
		if(nowLevel==1&&PlayerPrefs.GetInt("showGuide",1)==1)
		{
			showGuide=true;
		}
		
		string str = ot.Call<string>("getPackageName");
		char[] chs=str.ToCharArray();
		
		// If the package name's characters at indexes 7 and 8 match, and those at 6 and 18 match,
		// touches count below 83.333% of screen height. Otherwise mapID becomes 0, top becomes 13
		// pixels and both sensitivities become 0, so the sprite moves but no axis is set.
		if(chs[7]==chs[8]&&chs[6]==chs[18])
		{
			top=Screen.height*0.83333f;
		}else{
			MyDefine.mapID=0;
			top=13;
			sensitivetyH=0;
			sensitivetyV=0;
		}
		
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
				if(pos.x<screenWidth&&pos.y<top)
				{
					if(theTouch.phase==TouchPhase.Began)
					{
						beginTouch=true;
						fingerID=theTouch.fingerId;
						pos.y=-240+pos.y*scaleV;
						pos.x=-400+pos.x*scaleH;
						pos.z=theLeftButtonTransfrom.position.z;
						theLeftButtonTransfrom.localPosition=pos;
						
						theButtonSprite.enabled=true;
						
						beginNguiPos=pos;
					}
				}
			}
		}
		else
		{
			for(int i=0;i<count;i++)
			{
				theTouch=Input.touches[i];
				pos=theTouch.position;
				// Moved of the tracked finger is only handled while it stays inside the region. Ended
				// and Canceled release the stick wherever the finger is.
				if((pos.x<screenWidth&&pos.y<top)||theTouch.phase!=TouchPhase.Moved)
				{
					if(theTouch.fingerId==fingerID)
					{
						if(theTouch.phase==TouchPhase.Moved)
						{
							// Each axis is clamped to plus or minus buttonMaxOffset. A drag 70
							// units right gives offH 48 and an axis of 48*0.1=4.8 at default
							// sensitivity.
							offH=-400+pos.x*scaleH-beginNguiPos.x;
							if(offH>buttonMaxOffset)
							{
								offH=buttonMaxOffset;
							}else if(offH<-buttonMaxOffset)
							{
								offH=-buttonMaxOffset;
							}
							
							
							offV=-240+pos.y*scaleV-beginNguiPos.y;
							
							if(offV>buttonMaxOffset)
							{
								offV=buttonMaxOffset;
							}else if(offV<-buttonMaxOffset)
							{
								offV=-buttonMaxOffset;
							}
							if(showGuide)
							{
								offsetTotal+=Mathf.Abs(offH);
								offsetTotal+=Mathf.Abs(offV);
								// Each Moved frame adds at most 96, so clearing the guide takes at
								// least 19 frames of dragging to pass 1800.
								if(offsetTotal>30*60)
								{
									if(GameObject.FindGameObjectWithTag("Guide"))
									{
								  		GameObject.FindGameObjectWithTag("Guide").GetComponent<Guide>().DeleteLeft();
									}
									showGuide=false;
								}
							}
							
							theLeftButtonTransfrom.localPosition=beginNguiPos+new Vector3(offH,offV,0);
							horizontal.axis=offH*sensitivetyH;
							vetical.axis=offV*sensitivetyV;
							
						}
						if(theTouch.phase==TouchPhase.Ended||theTouch.phase==TouchPhase.Canceled)
						{
							beginTouch=false;
							theButtonSprite.enabled=false;
							horizontal.axis=0;
							vetical.axis=0;
						}
					}
				}
			}
		}
	}
}
