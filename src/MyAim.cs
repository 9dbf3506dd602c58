/*
 * Toggles a scope-style aim mode for the selected gun, and only the gun "AWP" can aim. SetGun
 * decides whether aiming is possible and turns this button's collider and background on or off to
 * match. OnClick switches between Aiming and StopAiming. While aiming, the listed buttons are
 * hidden, rightControl is told it is aiming, and the NearToFar slider drives OnSliderChange, which
 * maps the slider value to camera field of view and look sensitivity.
 */
using UnityEngine;

public class MyAim : MonoBehaviour {
	private string selectdGun = "Deagle";
	private int awpFar = 40;
	private int awpNear = 20;
	private bool aiming;
	private bool canAim;

    /// <summary>
    /// Remembered AWP slider position; Aiming reapplies it, so the zoom level carries over from one
    /// aim to the next.
    /// </summary>
    private float silderValueLastWap = 0.3f;
    private float awpStandardSensivity = 0.4f;
	
	public UISprite nearSprite;
	public UISlider NearToFar;
    /// <summary>
    /// Field-of-view drop per unit of slider travel, set in Start as (40 - 20) / 0.7 ≈ 28.57, so
    /// slider 0.3 to 1.0 maps to field of view 40 down to 20.
    /// </summary>
    private float scaleAwp;
	public GameObject[] buttonsDisabledWhenAiming;
	public GameObject buttonAddLife;
	public RightControl rightControl;

	public Camera theMainCamera;

	public GameObject wapHand;
	public GameObject wapGun;
	public bool isInAimMode;
	void Awake () {
		NearToFar.sliderValue = 0.3f;
	}
	void Start () {
		NearToFar.sliderValue = 0.3f;
        scaleAwp = (awpFar - awpNear) / 0.7f;
    }

	void OnClick () {
		if(MyDefine.isStoped){
			return;
		}
		// isInAimMode flips on every click made while not stopped, even when canAim is false and
		// nothing else changes.
		isInAimMode = !isInAimMode;
		if(canAim){
			if(aiming){
				StopAiming();
			}else{
				Aiming();
			}
		}
	}
	private void SetFieldOfView(int fieldOfView)
	{   
		PlayerWeapons.fieldOfView=fieldOfView;
		theMainCamera.fieldOfView = fieldOfView;
    }
	
	public void Aiming () {
		Debug.Log("aiming");
		if(!canAim){return;}
		if(aiming){return;}
		aiming = true;
		NearToFar.gameObject.SetActive(true);
		rightControl.isAiming = true;
		for (int i = 0; i < buttonsDisabledWhenAiming.Length; i++) {
				buttonsDisabledWhenAiming[i].gameObject.SetActive(false);
		}
		// Above map 3 the add-life button is hidden as well, and StopAiming shows it again under
		// the same test.
		if(MyDefine.mapID >3){
			buttonAddLife.gameObject.SetActive(false);
		}
		if(selectdGun == "AWP"){
			nearSprite.enabled = true;
            // Applies the remembered zoom straight away, so field of view and sensitivity match
            // the slider position that is set on the next line.
            OnSliderChange(silderValueLastWap);
            NearToFar.sliderValue = silderValueLastWap;
			wapGun.GetComponent<SkinnedMeshRenderer>().enabled = false;
			wapHand.GetComponent<SkinnedMeshRenderer>().enabled = false;
		}
	}
	
	public void ShowHandAndGun(){
		if(selectdGun == "AWP"){
			wapGun.GetComponent<SkinnedMeshRenderer>().enabled = true;
			wapHand.GetComponent<SkinnedMeshRenderer>().enabled = true;
		}
	}
	
	public void StopAiming () {
		if(!canAim){return;}
		if(!aiming){return;}
		// Restores rightControl's sensitivity, undoing the value OnSliderChange gave it through
		// SetSensitivety.
		rightControl.BackSensitivety();
		NearToFar.gameObject.SetActive(false);
		rightControl.isAiming = false;
		for (int i = 0; i < buttonsDisabledWhenAiming.Length; i++) {
			buttonsDisabledWhenAiming[i].gameObject.SetActive(true);
		}
		if(MyDefine.mapID >3){
			buttonAddLife.gameObject.SetActive(true);
		}
		if(selectdGun == "AWP"){
			nearSprite.enabled = false;
			// 60 is the same field of view OnSliderChange uses for guns other than the AWP.
			SetFieldOfView(60);
			wapGun.GetComponent<SkinnedMeshRenderer>().enabled = true;
			wapHand.GetComponent<SkinnedMeshRenderer>().enabled = true;
		}
		aiming = false;
	}
	/// <summary>
	/// Only the exact string "AWP" enables aiming; any other name disables this object's
	/// BoxCollider and the sprite on its child "Background".
	/// </summary>
	public void SetGun(string name){
		selectdGun = name;
		if(selectdGun == "AWP"){
			canAim = true;
		}else{
			canAim = false;
		}
		if(canAim){
			this.gameObject.GetComponent<BoxCollider>().enabled = true;
			this.gameObject.transform.Find("Background").GetComponent<UISprite>().enabled = true;
		}else{
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.gameObject.transform.Find("Background").GetComponent<UISprite>().enabled = false;
		}
	}
	public void OnSliderChange (float  value) {
        // Values above 0.999 are ignored, so the top end of the slider leaves the previous zoom in
        // place.
        if(value > 0.999f){
            return;
        }
        float fieldOfView = 60;
        float sensivety = 0.5f;
        if (selectdGun == "AWP")
        {
            // Example: value 0.65 gives 40 - 28.57 × 0.35 = 30 and sensitivity 0.4 × (1.3 - 0.65)
            // = 0.26; value 0.3 gives 40 and 0.4.
            fieldOfView = awpFar - scaleAwp * (value - 0.3f);
            silderValueLastWap = value;
            sensivety = awpStandardSensivity;
            rightControl.SetSensitivety(sensivety * (1.3f - value));
        }
        // Guns other than the AWP keep 60; the cast truncates, so 30.7 becomes 30.
        SetFieldOfView((int)fieldOfView);
	}
}
