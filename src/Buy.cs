/*
 * Runs one shop button, chosen by the GameObject's name: BuyLife sells lives, and BuyBullet1 to
 * BuyBullet7 each sell clips for one tagged weapon. Start fixes the id, price and amount and shows
 * the current stock in the sibling remainNUM label. For weapons 2 to 7 it disables and blackens
 * the button unless the matching gunType bit is set. OnClick spends the saved money, refreshes the
 * money label and adds the stock through Level or the weapon's AmmoDisplayMy.
 */
using UnityEngine;



public class Buy : MonoBehaviour 
{
	/// <summary>
	/// Selects the branch in OnClick: 0 is a life, and 1 to 7 are a weapon's clips.
	/// </summary>
	int id;
	int price;
	/// <summary>
	/// Lives or clips added per purchase.
	/// </summary>
	int num;
	
	int money;
	UILabel moneyLabel;
	
	AmmoDisplayMy ammodisplaymy;
	

	/// <summary>
	/// Cleared in Start when the weapon is locked, after which OnClick does nothing.
	/// </summary>
	bool canbuy=true;
	
	// Use this for initialization
	void Start () 
	{
		
		GetComponent<UIButtonSound>().volume=MyDefine.volumn;
		// An object with none of the listed names keeps id, price and num at zero, so a click
		// charges 0 and calls AddLifeNum(0).
		if(gameObject.name=="BuyLife")
		{
			id=0;
			price=2000;
			num=1;
			
			gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=Level.theLevel.addLifeNum+"";
		   
		}
		else if(gameObject.name=="BuyBullet1")
		{
			id=1;
			price=500;
			num=20;
			
			ammodisplaymy=GameObject.FindGameObjectWithTag("M1911").GetComponent<AmmoDisplayMy>();
			gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
		}
		else if(gameObject.name=="BuyBullet2")
		{
			// gunType is a bit mask: bit 0 unlocks this button, bit 1 BuyBullet3, and so on up to
			// bit 5 for BuyBullet7. A saved 5 (binary 101) unlocks this button and BuyBullet4
			// only.
			if((PlayerPrefs.GetInt("gunType",0)&1)==0)
			{
				canbuy=false;
			}
			if(canbuy)
			{
				id=2;
				price=800;
				num=20;

				ammodisplaymy=GameObject.FindGameObjectWithTag("FAL").GetComponent<AmmoDisplayMy>();
			gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}	
			else
			{
				// With the collider off, NGUI sends no clicks, and the black background marks the
				// button as locked.
				GetComponent<BoxCollider>().enabled=false;
				gameObject.transform.Find("Background").GetComponent<UISprite>().color=Color.black;
			}
		}
		else if(gameObject.name=="BuyBullet3")
		{
			if(((PlayerPrefs.GetInt("gunType",0)>>1)&1)==0)
			{
				canbuy=false;
			}
			if(canbuy)
			{
				id=3;
				price=1200;
				num=4;

				ammodisplaymy=GameObject.FindGameObjectWithTag("MAS").GetComponent<AmmoDisplayMy>();
				gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}	
			else
			{
				GetComponent<BoxCollider>().enabled=false;
				gameObject.transform.Find("Background").GetComponent<UISprite>().color=Color.black;
			}
		}
		else if(gameObject.name=="BuyBullet4")
		{
			if(((PlayerPrefs.GetInt("gunType",0)>>2)&1)==0)
			{
				canbuy=false;
			}
			if(canbuy)
			{
				id=4;
				price=1500;
				num=4;


				ammodisplaymy=GameObject.FindGameObjectWithTag("SPAS").GetComponent<AmmoDisplayMy>();
				gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}	
			else
			{
				GetComponent<BoxCollider>().enabled=false;
				gameObject.transform.Find("Background").GetComponent<UISprite>().color=Color.black;
			}
		}
		else if(gameObject.name=="BuyBullet5")
		{
			if(((PlayerPrefs.GetInt("gunType",0)>>3)&1)==0)
			{
				canbuy=false;
			}
			if(canbuy)
			{
				id=5;
				price=1800;
				num=4;


				ammodisplaymy=GameObject.FindGameObjectWithTag("AWP").GetComponent<AmmoDisplayMy>();	
				gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
			else
			{
				GetComponent<BoxCollider>().enabled=false;
				gameObject.transform.Find("Background").GetComponent<UISprite>().color=Color.black;
			}
		}
		else if(gameObject.name=="BuyBullet6")
		{
			if(((PlayerPrefs.GetInt("gunType",0)>>4)&1)==0)
			{
				canbuy=false;
			}
			
			if(canbuy)
			{
				id=6;
				price=2500;
				num=20;

				
				ammodisplaymy=GameObject.FindGameObjectWithTag("M134").GetComponent<AmmoDisplayMy>();	
				gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";	
			}
			else
			{
				GetComponent<BoxCollider>().enabled=false;
				gameObject.transform.Find("Background").GetComponent<UISprite>().color=Color.black;
			}
		}
		else if(gameObject.name=="BuyBullet7")
		{
			if(((PlayerPrefs.GetInt("gunType",0)>>5)&1)==0)
			{
				canbuy=false;
			}
			if(canbuy)
			{
				id=7;
				price=3000;
				num=4;

				ammodisplaymy=GameObject.FindGameObjectWithTag("Bazooka").GetComponent<AmmoDisplayMy>();
				
				
				gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}	
			else
			{
				GetComponent<BoxCollider>().enabled=false;
				gameObject.transform.Find("Background").GetComponent<UISprite>().color=Color.black;
			}
		}
		
	   // The money label is a child of the grandparent, while remainNUM is a sibling under the
	   // parent.
	   moneyLabel=gameObject.transform.parent.parent.Find("money").GetComponent<UILabel>();
	}
	
	
	void OnClick()
	{
		if(!canbuy)
			return;
			
		money=PlayerPrefs.GetInt("money",0);
		// With too little money, both the balance and the stock stay unchanged.
		if(money<price)
		{
			return;
		}else
		{
			// The new balance is saved before the stock is added: 2600 money spent on BuyBullet2
			// at 800 leaves 1800 and adds 20 clips.
			PlayerPrefs.SetInt("money",money-price);
			moneyLabel.text=""+(money-price);
			
			// Branches 1 to 7 run the same code and differ only in the AmmoDisplayMy that Start
			// found.
			if(id==0)
			{
				Level.theLevel.AddLifeNum(num);
				gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=Level.theLevel.addLifeNum+"";
			}
			else if(id==1)
			{
				ammodisplaymy.AddClips(num);
				gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
			else if(id==2)
			{
			  ammodisplaymy.AddClips(num);
			  gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
			else if(id==3)
			{
			  ammodisplaymy.AddClips(num);
			  gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
			else if(id==4)
			{
			  ammodisplaymy.AddClips(num);
			  gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
			else if(id==5)
			{
			  ammodisplaymy.AddClips(num);
			  gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
			else if(id==6)
			{
			  ammodisplaymy.AddClips(num);
			  gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
			else if(id==7)
			{
			  ammodisplaymy.AddClips(num);
			  gameObject.transform.parent.Find("remainNUM").GetComponent<UILabel>().text=ammodisplaymy.GetClips()+"";
			}
		}
	}
}
