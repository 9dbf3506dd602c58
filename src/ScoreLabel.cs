/*
 * Spawns score labels on the UI panel at the screen position of a world point. Start registers the
 * static instance and caches the panel, the main camera and the ratios from real screen size to an
 * 800×480 layout, so Show must run after Start.
 */
using UnityEngine;

public class ScoreLabel : MonoBehaviour {
	public static ScoreLabel theScoreLabel;
	public Transform coinLabel;

	private Transform theLabel;
	private Transform thePanel;
	private Camera theCamera;
	private float screenWidthR;
    private float screenHeightR;
	private Vector3 labelPosNGUI=Vector3.zero;
	// Use this for initialization
	void Start () {
		theScoreLabel = this;
		thePanel = GameObject.Find("Panel").transform;
		theCamera = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<Camera>();
		screenWidthR = 800f / Screen.width;
        screenHeightR = 480f / Screen.height;
    }
	
	public void Show(Vector3 posToShow,string name){
		labelPosNGUI = theCamera.WorldToScreenPoint(posToShow);
		// Pixels are scaled to 800×480 with the centre as origin; on a 1600×960 screen, x = 1600
		// becomes -400 + 1600 × 0.5 = 400.
		labelPosNGUI.x = -400 + labelPosNGUI.x * screenWidthR;
		labelPosNGUI.y = -240 + labelPosNGUI.y * screenHeightR;
		theLabel = (Transform)Instantiate(coinLabel);
		theLabel.parent = thePanel;
		theLabel.localScale = new Vector3(1,1,1);
		theLabel.localPosition = labelPosNGUI;
		theLabel.gameObject.name = name;
	}
}
