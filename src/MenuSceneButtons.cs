/*
 * Handles the main menu buttons. Start turns the object's name into an id: 0 to 3 are tabs that
 * restyle the four tab sprites and ask DealButtons on "BackGround" to slide to the panel with that
 * index, 4 returns to the Welcome scene, and 5 loads the scene for MyDefine.mapID. Clicks are
 * ignored while MyDefine.menuPanelIsMoving is set.
 */
using UnityEngine;

public class MenuSceneButtons : MonoBehaviour
{
	private int id;
	private DealButtons db;

	public GameObject thebmap;
	public GameObject thebrank;
	public GameObject thebsetting;
	public GameObject thebshop;

	// Use this for initialization
	void Start()
	{
		if (gameObject.name == "BBack") {
			id = 4;
		}
		else if (gameObject.name == "BRank") {
			id = 3;
		}
		else if (gameObject.name == "BMap") {
			id = 0;
		}
		else if (gameObject.name == "BPlay") {
			id = 5;
		}
		else if (gameObject.name == "BSetting") {
			id = 1;
		}
		else if (gameObject.name == "BMore") {
			id = 2;
		}

		db = GameObject.Find("BackGround").GetComponent<DealButtons>();

		// Highlights the tab matching the panel shown at start; only panels 0 and 1 are handled.
		if (MyDefine.panelID == 0) {
			if (id == 0) {
				transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_26";
			}
		}
		else if (MyDefine.panelID == 1) {
			if (id == 1) {
				transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_28";
			}
		}

		this.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
	}

	void Update()
	{
		// Only the BBack object listens for Escape or Home, and this path loads Welcome without
		// setting MyDefine.isBackToWelcome.
		if (id == 4)
		{
			if (Input.GetKeyUp(KeyCode.Escape) || Input.GetKeyUp(KeyCode.Home)) {
				Application.LoadLevel("Welcome");
			}
		}
	}

	// Event manage.
	void OnClick()
	{
		if (MyDefine.menuPanelIsMoving) {
			return;
		}
		// Re-reads the shared volume before each click is handled.
		this.GetComponent<UIButtonSound>().volume = MyDefine.volumn;
		if (id == 5) {
			// With no level chosen, Play taps the map tab instead of loading a scene.
			if (MyDefine.nowLevel == 0) {
				GameObject.Find("BMap").SendMessage("OnClick");
				return;
			}
			// Maps come in pairs that share a scene: 1 and 4 load CS, 2 and 5 load ice_world, 3
			// and 6 load AWP_Map, and 31 and 61 load Building.
			if (MyDefine.mapID == 1 || MyDefine.mapID == 4) {
				Application.LoadLevel("CS");
			}
			else if (MyDefine.mapID == 2 || MyDefine.mapID == 5) {
				Application.LoadLevel("ice_world");
			}
			else if (MyDefine.mapID == 3 || MyDefine.mapID == 6) {
				Application.LoadLevel("AWP_Map");
			}
			else if (MyDefine.mapID == 31 || MyDefine.mapID == 61) {
				Application.LoadLevel("Building");
			}
			GameObject.Find("LabelLoading").GetComponent<UILabel>().enabled = true;
			return;
		}
		else if (id == 4) {
			MyDefine.isBackToWelcome = true;
			Application.LoadLevel("Welcome");
			return;
		}
		else if (id == 0) {
			thebrank.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_13";
			thebmap.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_26";
			thebsetting.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_15";
			thebshop.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_29";
		}
		else if (id == 1) {
			thebrank.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_13";
			thebmap.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_11";
			thebsetting.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_28";
			thebshop.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_29";
		}
		else if (id == 2) {
			thebrank.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_13";
			thebmap.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_11";
			thebsetting.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_15";
			thebshop.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_10";
		}
		else if (id == 3) {
			thebrank.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_27";
			thebmap.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_11";
			thebsetting.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_15";
			thebshop.transform.Find("Background").GetComponent<UISprite>().spriteName = "FireStrikeUI_29";
		}

		// Ids 0 to 3 index DealButtons.panels. Choosing the panel already shown only restyles the
		// tabs, because SetID ignores a repeated id.
		db.SetID(id);
	}
}
