/*
 * Mirrors the ammoLeft and clips counts of the GunScript on the same object into two scene labels
 * while the weapon is selected. SelectWeapon and DeselectWeapon turn this on and off, and AddClips
 * lets the shop raise the clip count.
 */
using UnityEngine;

public class AmmoDisplayMy : MonoBehaviour 
{

	private GunScript  gunScript;
	
	private bool display;
	private UILabel ammo;
	private UILabel clip;
	
	public MyAim myAim;
	
	void  Start ()
	{
		ammo = GameObject.Find("ThisClipNum").GetComponent<UILabel>();
		clip = GameObject.Find("TotalNum").GetComponent<UILabel>();
		gunScript=gameObject.GetComponent<GunScript>();
		GetComponent<AudioSource>().volume=MyDefine.volumn;
	}

	void  SelectWeapon ()
	{
		display = true;
	}
	
	void  DeselectWeapon ()
	{
		display = false;
		if (ammo != null && clip != null){
			ammo.text = string.Empty;
			clip.text = string.Empty;
		}
	}

	void  UpdateAmmo ()
	{	
		if (display && ammo != null){
			ammo.text =  gunScript.ammoLeft+string.Empty;
			
		}
		if(myAim!=null)
		{
			myAim.ShowHandAndGun();
		}
	}
	
	void  UpdateClips ()
	{
		if (display && clip != null){
			// The clip count is shown as a suffix: clips 3 gives "/3" next to the ammoLeft label.
			clip.text = "/" + gunScript.clips;
		}
	}
	
	public void  AddClips ( int n  )
	{
		gunScript.clips += n;
		UpdateClips ();
	}
	
	public int GetClips()
	{
		return gunScript.clips;
	}
}
