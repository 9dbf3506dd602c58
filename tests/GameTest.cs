using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Monetization;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Every test starts from a fresh engine, fresh saved prefs and the game's statics as at launch,
/// with the example's scene builders registered.
/// </summary>
public abstract class GameTest
{
	protected GameTest()
	{
		Engine.Reset();
		Random.InitState(7);
		Ads.instance = null;
		MyAds.instance = null;
		Level.theLevel = null;
		MyDefine.nowLevel = 2;
		MyDefine.mapID = 2;
		MyDefine.panelID = 0;
		MyDefine.volumn = 1f;
		MyDefine.isStoped = false;
		MyDefine.isBack = false;
		MyDefine.isBuying = false;
		MyDefine.menuPanelIsMoving = false;
		Level1.isCheck = false;
		Monetization.isInitialized = false;
		Monetization.shown.Clear();
		AnalyticsEvent.sent.Clear();
		Scenes.Register();
	}

	/// <summary>The home scene after its loading screen: every ad unit requested.</summary>
	protected static void Home()
	{
		Engine.LoadScene("Welcome");
		Engine.Run(2.5f);
	}

	/// <summary>The menu as the Play button opens it.</summary>
	protected static void Menu()
	{
		Home();
		Object.FindObjectOfType<HomeUI>().OnClickHomePlayBtn();
		Engine.Run(0.1f);
	}

	/// <summary>A game scene of that map and level, after its first frame.</summary>
	protected static Level Play(int map, int level)
	{
		Home();
		MyDefine.mapID = map;
		MyDefine.nowLevel = level;
		Engine.LoadScene("CS");
		Engine.Frame();
		return Level.theLevel;
	}

	protected static T Find<T>(string name)
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	protected static string Text(string name)
	{
		return Find<UILabel>(name).text;
	}

	protected static int Count(string name)
	{
		int n = 0;
		foreach (Transform t in Object.FindObjectsOfType<Transform>()) if (t.name == name) n++;
		return n;
	}
}
