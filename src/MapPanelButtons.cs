/*
 * Drives one map button in the map panel. Start turns the object's name into a map number, and the
 * button matching MyDefine.mapID highlights itself and spawns a page of selectable blocks named
 * "blocksToSelect" under its parent. Maps 1, 2, 3 and 31 have pages of 15 blocks, with the
 * starting page taken from the saved "blockIDMap" progress and BNext/BPrev for paging. Maps 4, 5,
 * 6 and 61 show page 0 with both paging buttons hidden. Switching pages or maps destroys the
 * current page and sets isShow, and Update rebuilds the page once the old one is gone.
 */
using UnityEngine;

public class MapPanelButtons : MonoBehaviour
{
	/// <summary>
	/// Block page prefabs, indexed by blocksListID; paging stops at index 2.
	/// </summary>
	public GameObject[] blocksList;
	int mapID;
	private int blockIDMap = 1;
	private int blocksListID;
	/// <summary>
	/// Blocks per page, used to turn a saved block number into a page index.
	/// </summary>
	private int blocksOneTime = 15;

	private bool isShow;

	// Use this for initialization
	void Start()
	{
		if (gameObject.name == "BMap1") {
			mapID = 1;
		}
		else if (gameObject.name == "BMap2") {
			mapID = 2;
		}
		else if (gameObject.name == "BMap3") {
			mapID = 3;
		}
		else if (gameObject.name == "BMap31") {
			mapID = 31;
		}
		else if (gameObject.name == "BMap4") {
			mapID = 4;
		}
		else if (gameObject.name == "BMap5") {
			mapID = 5;
		}
		else if (gameObject.name == "BMap6") {
			mapID = 6;
		}
		else if (gameObject.name == "BMap61") {
			mapID = 61;
		}
		if (MyDefine.mapID == mapID) {
			gameObject.transform.Find("Selected").GetComponent<UISprite>().enabled = true;
			// Page from saved progress: blocks 1 to 15 give page 0, 16 gives page 1, and 31 gives
			// page 2.
			if (mapID < 4 || mapID == 31) {
				blockIDMap = PlayerPrefs.GetInt("blockIDMap" + mapID, 1);
				blocksListID = (blockIDMap - 1) / blocksOneTime;

				ShowBlocksToSelect();

				MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap" + MyDefine.mapID, 1);
			}
			else if (mapID > 3 && mapID < 7 || mapID == 61) {
				GameObject.Find("BNext").transform.Find("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = false;
				
				GameObject.Find("BPrev").transform.Find("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = false;

				blocksListID = 0;

				ShowBlocksToSelect();
			}
		}
	}

	private void ShowBlocksToSelect()
	{
		// Only one block page may exist. If one is still present the call does nothing, which is
		// why callers destroy it first and let Update retry.
		if (GameObject.Find("blocksToSelect") != null) {
			return;
		}
		GameObject blocksObject = Instantiate(blocksList[blocksListID]) as GameObject;
		blocksObject.transform.parent = gameObject.transform.parent;
		blocksObject.transform.localPosition = new Vector3(0, 0 , 0);
		blocksObject.transform.localScale = new Vector3(1, 1 , 1);
		blocksObject.name = "blocksToSelect";
	}

	public void ShowNextBlockList()
	{
		// At the last index the page stays in place; otherwise it is removed and Update shows the
		// next one.
		if (blocksListID == 2) {
			return;
		}
		// Destroy takes effect after the current frame, so the page is rebuilt from Update rather
		// than here.
		Destroy(GameObject.Find("blocksToSelect"));
		blocksListID ++;
		isShow = true;
	}

	public void ShowLastBlockList()
	{
		if (blocksListID == 0) {
			return;
		}
		Destroy(GameObject.Find("blocksToSelect"));
		blocksListID --;
		isShow = true;
	}

	// Update is called once per frame
	void Update()
	{
		// Find keeps returning the destroyed page until the frame ends. Waiting for null stops
		// ShowBlocksToSelect from returning early and leaving no page.
		if (isShow && GameObject.Find("blocksToSelect") == null) {
			isShow = false;
			ShowBlocksToSelect();
		}
	}

	void OnClick()
	{
		// Clicking the map that is already selected does nothing; Click itself has no such check.
		if (MyDefine.mapID == mapID) {
			return;
		}
		Click();
	}

	public void Click()
	{
		MyDefine.mapID = mapID;
		// Each branch switches off the Selected sprite of the other three buttons in the same
		// group (1, 2, 3, 31 or 4, 5, 6, 61).
		if (mapID == 2) {
			GameObject.Find("BMap1").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap3").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap31").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if (mapID == 3) {
			GameObject.Find("BMap1").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap2").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap31").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if (mapID == 31) {
			GameObject.Find("BMap1").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap2").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap3").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if (mapID == 4) {
			GameObject.Find("BMap61").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap5").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap6").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if (mapID == 5) {
			GameObject.Find("BMap61").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap4").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap6").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if (mapID == 6) {
			GameObject.Find("BMap61").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap4").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap5").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if (mapID == 61) {
			GameObject.Find("BMap6").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap4").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap5").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}
		else if (mapID == 1) {
			GameObject.Find("BMap2").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap3").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BMap31").transform.Find("Selected").GetComponent<UISprite>().enabled = false;
		}

		gameObject.transform.Find("Selected").GetComponent<UISprite>().enabled = true;
		if (mapID < 4 || mapID == 31) {
			MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap" + mapID, 1);
			blockIDMap = PlayerPrefs.GetInt("blockIDMap" + mapID, 1);
			blocksListID = (blockIDMap - 1) / blocksOneTime;

			// Publishes the new page index to the static ButtonDownUp.blocksListID.
			ButtonDownUp.blocksListID = blocksListID;

			Destroy(GameObject.Find("blocksToSelect"));

			isShow = true;
			
			MyDefine.nowLevel = PlayerPrefs.GetInt("blockIDMap" + mapID, 1);

			// The paging buttons follow the page: page 0 hides BPrev, page 2 hides BNext, and
			// other pages show both. A button is hidden by disabling its Background sprite and its
			// BoxCollider, so it can no longer be clicked.
			if (blocksListID == 0) {
				GameObject.Find("BNext").transform.Find("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = true;

				GameObject.Find("BPrev").transform.Find("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = false;
			}
			else if (blocksListID == 2) {
				GameObject.Find("BPrev").transform.Find("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = true;

				GameObject.Find("BNext").transform.Find("Background").GetComponent<UISprite>().enabled = false;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = false;
			}
			else {
				GameObject.Find("BNext").transform.Find("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = true;
				
				GameObject.Find("BPrev").transform.Find("Background").GetComponent<UISprite>().enabled = true;
				GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = true;
			}
		}
		else if (mapID > 3 && mapID < 7 || mapID == 61) {
			GameObject.Find("BNext").transform.Find("Background").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BNext").GetComponent<BoxCollider>().enabled = false;
			
			GameObject.Find("BPrev").transform.Find("Background").GetComponent<UISprite>().enabled = false;
			GameObject.Find("BPrev").GetComponent<BoxCollider>().enabled = false;
			Destroy(GameObject.Find("blocksToSelect"));
			blocksListID = 0;

			isShow = true;
		}
		else if (mapID == 0) {
			Destroy(GameObject.Find("blocksToSelect"));
		}
	}
}
