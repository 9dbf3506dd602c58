/*
 * Drives the menu scene through the test engine and checks what players see and what gets saved.
 * Each test seeds PlayerPrefs or MyDefine statics, loads the menu through Menu or MenuTab, clicks
 * buttons with Engine.Click, then advances frames or time so that slides and delayed actions
 * finish. The tests share MyDefine static state, such as the current map, level, volume and the
 * panel-moving flag. Because the game reads that state, each test must set it before it calls
 * Menu.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

/// <summary>The menu scene.</summary>
public class MenuTests : GameTest
{
	/// <summary>
	/// Finds a child sprite of a named button, by default its Background. The tests use it to read
	/// which sprite name or enabled state marks a button as selected, locked or hidden.
	/// </summary>
	static UISprite Sprite(string button, string child = "Background")
	{
		return GameObject.Find(button).transform.Find(child).GetComponent<UISprite>();
	}

	static void Slide()
	{
		// Twenty-two frames are enough for a panel that starts at x 760 to reach 0.
		// TabsSlideTheirPanelIn asserts both ends of that slide.
		for (int i = 0; i < 22; i++)
		{
			Engine.Frame();
		}
	}

	/// <summary>The menu with that tab's panel slid in.</summary>
	static void MenuTab(string tab)
	{
		Menu();
		Engine.Click(GameObject.Find(tab));
		Slide();
	}

	[Fact]
	public void MenuStartsFromSavedProgressAndSettings()
	{
		// The saved level for map 31 is 7, so the menu must copy it into nowLevel for the current
		// map.
		PlayerPrefs.SetInt("blockIDMap31", 7);
		PlayerPrefs.SetFloat("Volum", 0.4f);
		MyDefine.mapID = 31;
		MyDefine.isBack = true;
		Debug.log.Clear();
		Menu();
		Assert.Equal(7, MyDefine.nowLevel);
		Assert.Equal(0.4f, MyDefine.volumn);
		Assert.Equal(0.4f, Find<UIButtonSound>("BPlay").volume);
		Assert.Same(GameObject.Find("Panel").transform, GameObject.Find("RatePanel(Clone)").transform.parent);
		// The menu also has to request a banner, and only the debug log shows that request.
		Assert.Contains("Admob shows YOUR_ADMOB_BANNER_UNIT_ID", Debug.log);

		// A zero showRatePanel flag keeps the rate panel from being created on the next load.
		PlayerPrefs.SetInt("showRatePanel", 0);
		MyDefine.mapID = 4;
		MyDefine.nowLevel = 3;
		Engine.LoadScene("menu");
		// On this reload nowLevel keeps the 3 set above, because the menu does not replace it with
		// saved progress for map 4.
		Assert.Equal(3, MyDefine.nowLevel);
		Engine.Frame();
		Assert.Null(GameObject.Find("RatePanel(Clone)"));
	}

	[Fact]
	public void TabsSlideTheirPanelIn()
	{
		Menu();
		Assert.Equal("FireStrikeUI_26", Sprite("BMap").spriteName);
		// A click swaps the clicked tab's sprite at once and puts the previously selected BMap
		// back on its plain sprite.
		Engine.Click(GameObject.Find("BSetting"));
		Assert.Equal("FireStrikeUI_28", Sprite("BSetting").spriteName);
		Assert.Equal("FireStrikeUI_11", Sprite("BMap").spriteName);
		Engine.Frame();
		Assert.Equal(760, GameObject.Find("SettingPanel(Clone)").transform.localPosition.x);
		// BRank is clicked while the settings panel is still moving. Its sprite changes, but no
		// rank panel opens, because the menu ignores panel changes while menuPanelIsMoving is set.
		Engine.Click(GameObject.Find("BRank"));
		Assert.Equal("FireStrikeUI_13", Sprite("BRank").spriteName);
		Slide();
		Assert.Equal(0, GameObject.Find("SettingPanel(Clone)").transform.localPosition.x);
		Assert.Null(GameObject.Find("MapPanel(Clone)"));
		Assert.Null(GameObject.Find("RankPanel(Clone)"));
		Assert.False(MyDefine.menuPanelIsMoving);

		// With nowLevel 0 there is no level chosen, so Play slides in the map panel and does not
		// load a scene.
		MyDefine.nowLevel = 0;
		Engine.Click(GameObject.Find("BPlay"));
		Slide();
		Assert.NotNull(GameObject.Find("MapPanel(Clone)"));

		// An empty scene is registered so that map 5 level 1 has a target to load. The loading
		// label shows first, and the scene switch happens one frame later.
		Engine.RegisterScene("ice_world", () => { });
		MyDefine.mapID = 5;
		MyDefine.nowLevel = 1;
		Engine.Click(GameObject.Find("BPlay"));
		Assert.True(Find<UILabel>("LabelLoading").enabled);
		Engine.Frame();
		Assert.Equal("ice_world", Application.loadedLevelName);

		Engine.LoadScene("menu");
		// Escape on the menu goes back to the Welcome scene.
		Input.keysUp.Add(KeyCode.Escape);
		Engine.Frame();
		Assert.Equal("Welcome", Application.loadedLevelName);
	}

	[Fact]
	public void MapChoiceSelectsOneMapAndItsPage()
	{
		PlayerPrefs.SetInt("blockIDMap31", 20);
		MyDefine.mapID = 1;
		Menu();
		Assert.NotNull(GameObject.Find("blocksToSelect").transform.Find("1"));
		Assert.True(Sprite("BMap1", "Selected").enabled);
		// The map switch takes effect after a short delay. Pages hold 15 levels, so the saved
		// level 20 falls on the page that starts at level 16, and both arrows show.
		Engine.Click(GameObject.Find("BMap31"));
		Engine.Run(0.05f);
		Assert.Equal(31, MyDefine.mapID);
		Assert.Equal(20, MyDefine.nowLevel);
		Assert.True(Sprite("BMap31", "Selected").enabled);
		Assert.False(Sprite("BMap1", "Selected").enabled);
		Assert.NotNull(GameObject.Find("blocksToSelect").transform.Find("16"));
		Assert.True(Sprite("BNext").enabled && Sprite("BPrev").enabled);

		// ChangeMapMode switches to a map set that has no BMap31, selects map 4 and hides both
		// page arrows. A second click goes back to map 1.
		Engine.Click(GameObject.Find("ChangeMapMode"));
		Engine.Run(0.05f);
		Assert.Equal(4, MyDefine.mapID);
		Assert.Null(GameObject.Find("BMap31"));
		Assert.True(Sprite("BMap4", "Selected").enabled);
		Assert.False(Sprite("BNext").enabled || Sprite("BPrev").enabled);
		Assert.False(Find<BoxCollider>("BNext").enabled);
		Engine.Click(GameObject.Find("ChangeMapMode"));
		Assert.Equal(1, MyDefine.mapID);
	}

	[Fact]
	public void LevelPagesTurnWithinTheirBounds()
	{
		MyDefine.mapID = 1;
		Menu();
		// On the first page Prev does nothing, so only the Next click counts and the view moves to
		// the page that starts at 16.
		Engine.Click(GameObject.Find("BPrev"));
		Engine.Click(GameObject.Find("BNext"));
		Engine.Run(0.05f);
		Assert.NotNull(GameObject.Find("blocksToSelect").transform.Find("16"));
		Assert.True(Sprite("BPrev").enabled);
		Engine.Click(GameObject.Find("BNext"));
		Engine.Run(0.05f);
		// The third page holds levels 31 to 45 and is the last one, so BNext hides, and one more
		// Next leaves blocksListID at 2.
		Assert.NotNull(GameObject.Find("blocksToSelect").transform.Find("45"));
		Assert.False(Sprite("BNext").enabled);
		Engine.Click(GameObject.Find("BNext"));
		Assert.Equal(2, ButtonDownUp.blocksListID);
		Engine.Click(GameObject.Find("BPrev"));
		Engine.Click(GameObject.Find("BPrev"));
		Engine.Run(0.05f);
		Assert.Equal(0, ButtonDownUp.blocksListID);
		Assert.NotNull(GameObject.Find("blocksToSelect").transform.Find("1"));
		// After two Prev clicks the view is back on page 0, and BPrev is disabled there as well as
		// its collider.
		Assert.False(Find<BoxCollider>("BPrev").enabled);
		Assert.True(Sprite("BNext").enabled);
	}

	[Fact]
	public void LevelButtonsChooseUnlockedLevels()
	{
		PlayerPrefs.SetInt("blockIDMap1", 3);
		MyDefine.mapID = 1;
		Menu();
		Assert.Equal(3, MyDefine.nowLevel);
		// Level 3 is the highest unlocked level and shows the unlocked sprite. Level 4 above it
		// shows a different sprite.
		Assert.Equal("ng_11", Sprite("3").spriteName);
		Assert.Equal("", Sprite("4").spriteName);
		Assert.True(Sprite("3", "CheckSprite").enabled);
		Engine.Click(GameObject.Find("2"));
		Assert.Equal(2, MyDefine.nowLevel);
		Assert.True(Sprite("2", "CheckSprite").enabled);
		Assert.False(Sprite("3", "CheckSprite").enabled);
		// Level 5 is above the saved level 3, so clicking it changes neither the level nor the
		// check mark.
		Engine.Click(GameObject.Find("5"));
		Assert.Equal(2, MyDefine.nowLevel);
		Assert.False(Sprite("5", "CheckSprite").enabled);
	}

	[Fact]
	public void SettingsSaveAndApply()
	{
		PlayerPrefs.SetFloat("LValue", 0.3333f);
		MenuTab("BSetting");
		Assert.Equal("1", Text("Volume"));
		// The labels cut values to one decimal place and do not round them: 0.3333 shows as 0.3,
		// 0.25 as 0.2, and 0.75 as 0.7.
		Assert.Equal("0.3", Text("LSensitivity"));
		Assert.Equal("0.5", Text("RSensitivity"));
		// A volume change must reach every listener: MyDefine, the saved Volum key, the button
		// sounds, and the AudioSource tagged Music.
		GameObject.Find("Volume").SendMessage("OnSliderChange", 0.25f);
		GameObject.Find("LSensitivity").SendMessage("OnSliderChange", 0.75f);
		GameObject.Find("RSensitivity").SendMessage("OnSliderChange", 1f);
		Assert.Equal("0.2", Text("Volume"));
		Assert.Equal(0.25f, MyDefine.volumn);
		Assert.Equal(0.25f, PlayerPrefs.GetFloat("Volum", 1f));
		Assert.Equal(0.25f, Find<UIButtonSound>("BSetting").volume);
		Assert.Equal(0.25f, GameObject.FindGameObjectWithTag("Music").GetComponent<AudioSource>().volume);
		Assert.Equal("0.7", Text("LSensitivity"));
		Assert.Equal(0.75f, PlayerPrefs.GetFloat("LValue", 0));
		Assert.Equal("1", Text("RSensitivity"));
		Assert.Equal(1f, PlayerPrefs.GetFloat("RValue", 0));
	}

	[Fact]
	public void GunShopSellsEachGunOnce()
	{
		PlayerPrefs.SetInt("money", 1500);
		// gunType is a set of owned-gun bits. The value 2 means the second gun is owned, which is
		// why buying Gun2 later says the gun is already owned.
		PlayerPrefs.SetInt("gunType", 2);
		MenuTab("BMore");
		Assert.Equal("1500", Text("LabelCoin"));
		// Gun1 costs 1000 here: the money falls from 1500 to 500, and gunType goes from 2 to 3 as
		// the bit for gun 1 is set.
		Engine.Click(GameObject.Find("Gun1"));
		Assert.Equal("You get M16A2", Text("Notice"));
		Assert.Equal(500, PlayerPrefs.GetInt("money", 0));
		Assert.Equal(3, PlayerPrefs.GetInt("gunType", 0));
		Assert.Equal("500", Text("LabelCoin"));
		Engine.Click(GameObject.Find("Gun1"));
		Assert.Equal("You already have the gun!", Text("Notice"));
		Engine.Click(GameObject.Find("Gun2"));
		Assert.Equal("You already have the gun!", Text("Notice"));
		Engine.Click(GameObject.Find("Gun3"));
		Assert.Equal("Not Enough Money!", Text("Notice"));
		Assert.Equal(500, PlayerPrefs.GetInt("money", 0));
		// The notice hides itself after about a second.
		Engine.Run(1.1f);
		Assert.False(Find<UILabel>("Notice").enabled);

		PlayerPrefs.SetInt("money", 30000);
		foreach (string gun in new[] { "Gun3", "Gun4", "Gun5", "Gun6" })
		{
			Engine.Click(GameObject.Find(gun));
		}
		// Buying Gun3 to Gun6 sets bits 0 to 5, which gives 63, and spends 22000 of the 30000.
		Assert.Equal(63, PlayerPrefs.GetInt("gunType", 0));
		Assert.Equal(8000, PlayerPrefs.GetInt("money", 0));
		Assert.Equal("You get Bazooka", Text("Notice"));
	}

	[Fact]
	public void RankButtonsSignInThenReportTheirMapsTotal()
	{
		PlayerPrefs.SetInt("total1", 500);
		// The ScoreMap4 label reads the scoreMapThree key. The ScoreMap2 label has no saved key,
		// so it shows 0.
		PlayerPrefs.SetInt("scoreMapThree", 700);
		MenuTab("BRank");
		Assert.Equal("500", Text("ScoreMap1"));
		Assert.Equal("700", Text("ScoreMap4"));
		Assert.Equal("0", Text("ScoreMap2"));
		// The first rank click only signs in and posts no score. Later clicks report the saved
		// total for each map to that map's leaderboard.
		Engine.Click(GameObject.Find("rank1"));
		Assert.Equal("Authenticated", Text("AuthenticateLabel"));
		Assert.Empty(PlayGamesPlatform.Instance.scores);
		Engine.Click(GameObject.Find("rank1"));
		Engine.Click(GameObject.Find("rank4"));
		Assert.Equal(500, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_MAP_1_ID"]);
		Assert.Equal(700, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_MAP_4_ID"]);
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_MAP_4_ID: 700", Debug.log);

		Engine.Reset();
		// A bare object that holds only Authenticate signs the local user in on its first frame.
		Scenes.Obj("SignIn", null, typeof(Authenticate));
		Engine.Frame();
		Assert.True(Social.localUser.authenticated);
	}

	[Fact]
	public void LinksAndExit()
	{
		MenuTab("BMore");
		// Each link button opens its store page, and the pages open in the order the buttons were
		// clicked.
		Engine.Click(GameObject.Find("LinkProStriker3D"));
		Engine.Click(GameObject.Find("LinkSniperShootWar"));
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.dallevex.professionalstriker3d",
			"https://play.google.com/store/apps/details?id=com.dallevex.snipershootwar" }, Application.openedURLs);
		Engine.Click(GameObject.Find("ExitGame"));
		Assert.True(Application.quitRequested);
	}
}
