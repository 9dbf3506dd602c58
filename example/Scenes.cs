/*
 * Builds the three scenes in code. Register hands Engine one builder per scene name, and each
 * builder creates GameObjects through Obj, Button, Label and Hidden. It then fills the scripts'
 * public fields with the objects it has just made. Engine.Prefab objects reach scripts through
 * fields, while HUD parts are found by name, so names, tags and parent links must match what the
 * scripts and Program search for. Order matters wherever a later step finds an earlier object by
 * GameObject.Find or Transform.Find.
 */
using System;
using UnityEngine;
using UnityEngine.AI;
using UnityEngine.UI;
using UnityEngine.Video;

/// <summary>
/// The game's scenes, built in code with the objects their scripts look up (names, tags and fields
/// as the scripts read them). Art and sound are blank placeholders.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Each string is the name the scene is loaded by; Program loads "Welcome", so renaming a scene
	/// here needs the same change there.
	/// </summary>
	public static void Register()
	{
		Engine.RegisterScene("Welcome", Welcome);
		Engine.RegisterScene("menu", Menu);
		Engine.RegisterScene("CS", Game);
	}

	/// <summary>
	/// Parents the new object only when parent is given; otherwise it stays at the scene root. It
	/// then adds the listed components in order, so GetComponent later returns the first of them
	/// that matches.
	/// </summary>
	public static GameObject Obj(string name, Transform parent = null, params Type[] components)
	{
		var go = new GameObject(name);
		if (parent != null)
		{
			go.transform.parent = parent;
		}
		foreach (Type t in components)
		{
			go.AddComponent(t);
		}
		return go;
	}

	/// <summary>A button: its script, a click sound, a collider and a "Background" sprite.</summary>
	public static GameObject Button(string name, Transform parent, params Type[] scripts)
	{
		GameObject b = Obj(name, parent, scripts);
		b.AddComponent<UIButtonSound>();
		b.AddComponent<BoxCollider>();
		// The child must be named "Background": Game turns a button's sprite off through
		// Transform.Find("Background").
		Obj("Background", b.transform, typeof(UISprite));
		return b;
	}

	/// <summary>
	/// The UILabel goes on before any script, and as the only label on the object it is what
	/// GetComponent returns.
	/// </summary>
	public static UILabel Label(string name, Transform parent, params Type[] scripts)
	{
		GameObject go = Obj(name, parent, typeof(UILabel));
		foreach (Type t in scripts)
		{
			go.AddComponent(t);
		}
		return go.GetComponent<UILabel>();
	}

	/// <summary>
	/// Deactivates a new object, so neither it nor its children are found by GameObject.Find or
	/// FindObjectsOfType until something activates it.
	/// </summary>
	static GameObject Hidden(string name, Transform parent)
	{
		GameObject go = Obj(name, parent);
		go.SetActive(false);
		return go;
	}

	public static void Welcome()
	{
		Obj("Ads", null, typeof(Ads));
		// AudioSource is added by Obj before MyAds, so it is already on the object when MyAds is
		// attached.
		MyAds my = Obj("MyAds", null, typeof(AudioSource)).AddComponent<MyAds>();
		Transform t = my.transform;
		// AD1, AD2 and their parts stay active themselves but are inactive in the hierarchy while
		// ADUI is hidden; the same holds for everything under VideoADUI.
		my.ADUI = Hidden("ADUI", t);
		my.AD1 = Obj("AD1", my.ADUI.transform);
		my.AD2 = Obj("AD2", my.ADUI.transform);
		my.AD1Image = Obj("AD1Image", my.AD1.transform).AddComponent<RawImage>();
		my.AD1Icon = Obj("AD1Icon", my.AD1.transform).AddComponent<RawImage>();
		my.AD1NameText = Obj("AD1Name", my.AD1.transform).AddComponent<Text>();
		my.AD2Image = Obj("AD2Image", my.AD2.transform).AddComponent<RawImage>();
		my.AD2Icon = Obj("AD2Icon", my.AD2.transform).AddComponent<RawImage>();
		my.AD2NameText = Obj("AD2Name", my.AD2.transform).AddComponent<Text>();
		my.ADDownloadBtn = Obj("ADDownload", my.ADUI.transform).AddComponent<UnityEngine.UI.Button>();
		my.ADCloseBtn = Obj("ADClose", my.ADUI.transform).AddComponent<UnityEngine.UI.Button>();
		my.VideoADUI = Hidden("VideoADUI", t);
		Transform v = my.VideoADUI.transform;
		my.VideoADDownloadBtn = Obj("VideoADDownload", v).AddComponent<UnityEngine.UI.Button>();
		my.VideoAD1Player = Obj("VideoAD1", v).AddComponent<VideoPlayer>();
		my.VideoAD2Player = Obj("VideoAD2", v).AddComponent<VideoPlayer>();
		my.VideoAD1Image = Obj("VideoAD1Image", v).AddComponent<RawImage>();
		my.VideoAD2Image = Obj("VideoAD2Image", v).AddComponent<RawImage>();
		my.VideoADName = Obj("VideoADName", v).AddComponent<Text>();

		HomeUI home = Obj("HomeUI", null, typeof(AudioSource)).AddComponent<HomeUI>();
		home.exitUI = Hidden("ExitUI", null);
		// Program reads LoadingUI.activeSelf to report the loading screen, so it starts hidden
		// here.
		home.LoadingUI = Hidden("LoadingUI", null);
	}

	public static void Menu()
	{
		Transform panel = Obj("Panel").transform;
		Obj("Music", null, typeof(AudioSource)).tag = "Music";
		Obj("Menu", null, typeof(Menu)).GetComponent<Menu>().ratePanel = Engine.Prefab("RatePanel");
		// Starts disabled; Program prints its enabled flag after the play button is clicked.
		Label("LabelLoading", panel).enabled = false;

		GameObject[] pages = new GameObject[3];
		for (int p = 0; p < 3; p++)
		{
			pages[p] = Engine.Prefab("Page" + p);
			// Page p holds levels p*15+1 to p*15+15, so page 1 holds 16 to 30. Each level number
			// therefore names exactly one button, and Find("1") hits page 0.
			for (int level = p * 15 + 1; level <= p * 15 + 15; level++)
			{
				GameObject b = Button(level + "", pages[p].transform, typeof(Level1));
				Obj("CheckSprite", b.transform, typeof(UISprite));
			}
		}

		GameObject maps = Engine.Prefab("MapPanel");
		GameObject mode0 = Obj("MapMode0", maps.transform);
		// Both map views start active, so every map button has started before ChangeMapMode
		// clicks one of them.
		GameObject mode1 = Obj("MapMode1", maps.transform);
		foreach (string id in new[] { "1", "2", "3", "31", "4", "5", "6", "61" })
		{
			// && binds tighter than ||: one-digit ids below "4", and "31", go under MapMode0. So
			// "1", "2", "3" and "31" land there, and "4", "5", "6" and "61" go under MapMode1.
			GameObject b = Obj("BMap" + id, id.Length == 1 && id[0] < '4' || id == "31" ? mode0.transform : mode1.transform, typeof(BoxCollider));
			b.AddComponent<MapPanelButtons>().blocksList = pages;
			Obj("Selected", b.transform, typeof(UISprite)).GetComponent<UISprite>().enabled = false;
		}
		Button("BNext", maps.transform, typeof(ButtonDownUp));
		Button("BPrev", maps.transform, typeof(ButtonDownUp));
		// Index 0 is the view holding maps 1 to 3 and 31, index 1 the view holding the rest.
		Button("ChangeMapMode", maps.transform, typeof(ChangeMapMode)).GetComponent<ChangeMapMode>().mapMode = new[] { mode0, mode1 };

		GameObject settings = Engine.Prefab("SettingPanel");
		Label("Volume", settings.transform, typeof(LVolumeValue));
		Label("LSensitivity", settings.transform, typeof(LSensitivityValue));
		Label("RSensitivity", settings.transform, typeof(RSensitivityValue));

		GameObject shop = Engine.Prefab("MorePanel");
		for (int i = 1; i <= 6; i++)
		{
			Button("Gun" + i, shop.transform, typeof(BuyGuns));
		}
		Label("Notice", shop.transform, typeof(Notice)).enabled = false;
		Label("LabelCoin", shop.transform, typeof(Money));
		Button("LinkProStriker3D", shop.transform, typeof(LinkProStriker3D));
		Button("LinkSniperShootWar", shop.transform, typeof(LinkSniperShootWar));
		Button("ExitGame", shop.transform, typeof(ExitGame));

		GameObject ranks = Engine.Prefab("RankPanel");
		UILabel authenticate = Label("AuthenticateLabel", ranks.transform);
		foreach (Type rank in new[] { typeof(rank1), typeof(rank2), typeof(rank3), typeof(rank4), typeof(rank5), typeof(rank31) })
		{
			// GetComponent<MonoBehaviour> gets the rank script only because Button adds the
			// scripts before UIButtonSound, and GetComponent returns the first match in the order
			// added.
			MonoBehaviour button = Button(rank.Name, ranks.transform, rank).GetComponent<MonoBehaviour>();
			// Every rank type needs a public instance field named authenticateLabel; otherwise
			// GetField returns null and SetValue throws. All six buttons share the one label.
			rank.GetField("authenticateLabel").SetValue(button, authenticate);
		}
		foreach (Type score in new[] { typeof(ScoreMap1), typeof(ScoreMap2), typeof(ScoreMap3), typeof(ScoreMap31), typeof(ScoreMap4), typeof(ScoreMap5), typeof(ScoreMap6), typeof(ScoreMap61) })
		{
			Label(score.Name, ranks.transform, score);
		}

		// Panels are handed over in the order maps, settings, shop, ranks.
		Obj("BackGround", panel, typeof(DealButtons)).GetComponent<DealButtons>().panels = new[] { maps, settings, shop, ranks };
		GameObject[] tabs = new GameObject[6];
		string[] names = { "BMap", "BSetting", "BMore", "BRank", "BBack", "BPlay" };
		for (int i = 0; i < 6; i++)
		{
			tabs[i] = Button(names[i], panel, typeof(MenuSceneButtons));
		}
		// Each tab gets references to the first four tabs; BBack and BPlay are created but not
		// referenced by any tab.
		foreach (GameObject tab in tabs)
		{
			MenuSceneButtons b = tab.GetComponent<MenuSceneButtons>();
			b.thebmap = tabs[0];
			b.thebsetting = tabs[1];
			b.thebshop = tabs[2];
			b.thebrank = tabs[3];
		}
	}

	/// <summary>The game scene of maps 1 and 4: the player, enemy born points, HUD and panels.</summary>
	public static void Game()
	{
		Transform panel = Obj("Panel").transform;
		GameObject camera = Obj("Main Camera", null, typeof(Camera));
		// Tagged MainCamera and placed 1.7 units above the origin, where the player object is
		// left.
		camera.tag = "MainCamera";
		camera.transform.position = new Vector3(0, 1.7f, 0);

		GameObject player = Obj("Player", null, typeof(PlayerHealth));
		player.tag = "Player";
		Obj("theTarget", player.transform).transform.localPosition = new Vector3(0, 1, 0);
		Obj("theTarget1", player.transform).transform.localPosition = new Vector3(0, 1.5f, 0);
		Transform weapons = Obj("Weapon Camera", player.transform, typeof(PlayerWeapons)).transform;
		foreach (string gun in new[] { "M1911", "FAL" })
		{
			GameObject g = Obj(gun, weapons, typeof(GunScript), typeof(AudioSource), typeof(AmmoDisplayMy));
			g.tag = gun;
			g.GetComponent<GunScript>().clips = 3;
		}

		Transform born = Obj("EnemyBornPos").transform;
		born.gameObject.tag = "EnemyBornPos";
		// Eight points around the origin: four on the axes 30 units out, and four on the diagonals
		// at about 35.4 units (25 along each axis).
		Vector3[] targets = { new Vector3(30, 0, 0), new Vector3(0, 0, 30), new Vector3(-30, 0, 0), new Vector3(0, 0, -30),
			new Vector3(25, 0, 25), new Vector3(-25, 0, 25), new Vector3(25, 0, -25), new Vector3(-25, 0, -25) };
		for (int i = 0; i < 8; i++)
		{
			Obj("Target" + (i + 1), born).transform.position = targets[i];
		}

		Label("Time", panel);
		Label("Score", panel);
		Label("ThisClipNum", panel);
		Label("TotalNum", panel);
		Obj("ClockBackground", panel, typeof(UISprite));
		GameObject addLife = Button("ButtonAddLife", panel, typeof(UseAddLife));
		// The add-life button starts unclickable and unseen: its collider and Background sprite
		// are off and its AddNum label is disabled.
		addLife.GetComponent<BoxCollider>().enabled = false;
		addLife.transform.Find("Background").GetComponent<UISprite>().enabled = false;
		Label("AddNum", addLife.transform).enabled = false;
		GameObject stop = Button("BStop", panel, typeof(BStop));
		stop.GetComponent<BStop>().stopPanel = Engine.Prefab("StopPanel");
		Button("BCancel", stop.GetComponent<BStop>().stopPanel.transform, typeof(BCancel));
		stop.GetComponent<BStop>().waittingLabel = Engine.Prefab("WaittingLabel");
		// This label object is shared: Level gets the same reference further down.
		stop.GetComponent<BStop>().waittingLabel.AddComponent<UILabel>();

		Level level = Obj("Level", null, typeof(AudioSource)).AddComponent<Level>();
		level.gameObject.tag = "Level";
		// Finds the "Time" label made above; placing this before that Label call would make Find
		// return null.
		level.theTimeLabel = GameObject.Find("Time").GetComponent<UILabel>();
		level.levelLabel = Label("LevelID", panel);
		level.theSlider = Obj("LifeBar", panel).AddComponent<UISlider>();
		level.theSlider.sliderValue = 1f;
		level.enemyLifeBar = Obj("EnemyLifeBar", panel).AddComponent<UISlider>();
		Obj("Background", level.enemyLifeBar.transform, typeof(UISprite));
		Obj("Foreground", level.enemyLifeBar.transform, typeof(UISprite));
		// Transform.Find needs AddNum to exist already, so this must follow the add-life button's
		// setup.
		level.addlifenumLabel = addLife.transform.Find("AddNum").GetComponent<UILabel>();
		level.headShootSprite = Obj("HeadShoot", panel, typeof(UISprite), typeof(headShoot));
		level.headShootSprite.GetComponent<UISprite>().enabled = false;
		// Two born points, the first at the origin and the second 2 units along x.
		level.bornPositions = new[] { Obj("Born1").transform, Obj("Born2").transform };
		level.bornPositions[1].position = new Vector3(2, 0, 0);
		level.failSound = new AudioClip();
		level.winSound = new AudioClip();
		level.headHitSound = new AudioClip();
		level.theRandomSound = new[] { new AudioClip(), new AudioClip(), new AudioClip(), new AudioClip() };
		level.theEnemy = new[] { EnemyPrefab() };
		level.zombieEnemy = new[] { ZombiePrefab() };
		level.waittingLabel = stop.GetComponent<BStop>().waittingLabel;

		level.failPanel = Engine.Prefab("FailPanel");
		Label("Title", level.failPanel.transform).text = "Game Over";
		Button("Replay", level.failPanel.transform, typeof(Replay));

		level.winPanel = Engine.Prefab("WinPanel");
		foreach (string score in new[] { "HeadScore", "KillScore", "TimeScore", "TotalScore", "LifeScore" })
		{
			// Each of the five labels carries SetScores; Program prints TotalScore from the shown
			// win panel.
			Label(score, level.winPanel.transform, typeof(SetScores));
		}
		Button("NextLevel", level.winPanel.transform, typeof(NextLevel));
		// Both the fail and the win panel have a "Replay" button, so GameObject.Find("Replay")
		// returns whichever active one comes first.
		Button("Replay", level.winPanel.transform, typeof(Replay));

		level.buyPanel = Engine.Prefab("BuyPanel");
		Label("money", level.buyPanel.transform);
		foreach (string item in new[] { "BuyLife", "BuyBullet1", "BuyBullet2" })
		{
			// Each buy item gets its own row, since every row's label has the same name,
			// "remainNUM".
			Transform row = Obj(item + "Row", level.buyPanel.transform).transform;
			Button(item, row, typeof(Buy));
			Label("remainNUM", row);
		}
		Button("BuyOK", level.buyPanel.transform, typeof(BuyOK));

		ScoreLabel scoreLabel = Obj("ScoreLabel", panel).AddComponent<ScoreLabel>();
		scoreLabel.coinLabel = Engine.Prefab("CoinLabel").transform;
		scoreLabel.coinLabel.gameObject.AddComponent<UILabel>();
	}

	static GameObject EnemyPrefab()
	{
		GameObject e = Engine.Prefab("Enemy");
		Obj("smdimport", e.transform, typeof(SkinnedMeshRenderer));
		Obj("LifeBarPos", e.transform).transform.localPosition = new Vector3(0, 2, 0);
		Enemy enemy = e.AddComponent<Enemy>();
		enemy.clothes = new Texture[] { new Texture2D(1, 1) };
		enemy.centerPoint = Obj("Center", e.transform).transform;
		enemy.frontPoint = Obj("Front", e.transform).transform;
		enemy.backPoint = Obj("Back", e.transform).transform;
		enemy.rightPoint = Obj("Right", e.transform).transform;
		enemy.leftPoint = Obj("Left", e.transform).transform;
		// Front, back, right and left points sit half a unit from the centre along z and x.
		enemy.frontPoint.localPosition = new Vector3(0, 0, 0.5f);
		enemy.backPoint.localPosition = new Vector3(0, 0, -0.5f);
		enemy.rightPoint.localPosition = new Vector3(0.5f, 0, 0);
		enemy.leftPoint.localPosition = new Vector3(-0.5f, 0, 0);
		enemy.theFirePositionTransform = Obj("FirePos", e.transform).transform;
		enemy.shootEffect = Obj("GunEffect", e.transform, typeof(MeshRenderer), typeof(EnemyGunEffect));
		enemy.dieSound = new AudioClip();
		enemy.hitSound = new AudioClip();
		foreach (Type t in new[] { typeof(EnemyDamageReceiver), typeof(EnemyShoot), typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource) })
		{
			e.AddComponent(t);
		}
		return e;
	}

	static GameObject ZombiePrefab()
	{
		GameObject z = Engine.Prefab("Zombie");
		Obj("LifeBarPos", z.transform).transform.localPosition = new Vector3(0, 2, 0);
		// Unlike EnemyPrefab, this template gets a Zombie script instead of Enemy and has no fire
		// point, gun effect, clothes or EnemyShoot.
		foreach (Type t in new[] { typeof(Zombie), typeof(EnemyDamageReceiver), typeof(NavMeshAgent), typeof(Animator), typeof(AudioSource) })
		{
			z.AddComponent(t);
		}
		return z;
	}
}
