/*
 * Slides menu panels. Start places an instance of panels[MyDefine.panelID] under the object named
 * "Panel", and SetID instantiates the requested panel beside it at x = 800. Update then moves both
 * panels left 40 units per frame. Once the new panel reaches x = 0, it destroys the old one and
 * lifts the isComplete and MyDefine.menuPanelIsMoving guards, which block other switches while the
 * slide runs.
 */
using UnityEngine;

public class DealButtons : MonoBehaviour
{
	private int id;
	public GameObject[] panels;
	private GameObject nowPanel;
	private GameObject newPanel;
	private Transform nowPanelTransform;
	private Transform newPanelTransform;
	private bool isStart;
	private int speed = 40;
	private bool isComplete = true;

	public void SetID(int theID)
	{
		// A request made during a slide is dropped, not queued.
		if (!isComplete) {
			return;
		}
		if (theID == id) {
			return;
		}
		id = theID;
		newPanel = Instantiate(panels[id]) as GameObject;
		newPanelTransform = newPanel.transform;
		newPanelTransform.parent = GameObject.Find("Panel").transform;
		newPanelTransform.localPosition = new Vector3(800, 0 , -0.5f);
		newPanelTransform.localScale = new Vector3(1, 1 , 1);
		isStart = true;
		MyDefine.menuPanelIsMoving = true;
		isComplete = false;
	}

	// Use this for initialization
	void Start()
	{
		id = MyDefine.panelID;
		nowPanel = Instantiate(panels[id]) as GameObject;
		nowPanel.transform.parent = GameObject.Find("Panel").transform;
		nowPanel.transform.localPosition = new Vector3(0, 0 , -0.5f);
		nowPanel.transform.localScale = new Vector3(1, 1 , 1);
		nowPanelTransform = nowPanel.transform;
	}
	
	// Update is called once per frame
	void Update()
	{
		if (isStart) {
			// Starting at 800 and moving 40 per frame, the new panel reaches 0 after 20 frames,
			// and the following frame does the swap.
			if (newPanelTransform.localPosition.x > 0) {
				newPanelTransform.localPosition = new Vector3(newPanelTransform.localPosition.x - speed, 0, -0.5f);
				nowPanelTransform.localPosition = new Vector3(nowPanelTransform.localPosition.x - speed, 0, -0.5f);
			}
			else {
				Destroy(nowPanel);
				nowPanel = newPanel;
				nowPanelTransform = nowPanel.transform;
				isComplete = true;
				isStart = false;
				MyDefine.menuPanelIsMoving = false;
			}
		}
	}
}
