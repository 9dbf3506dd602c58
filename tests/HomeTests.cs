/*
 * Checks the home scene: its loading screen, menu buttons, the game's own image and video ads, the
 * choice between ad networks, and sharing. Own-ad tests point MyAds at local files made by Source.
 * They let the welcome delay pass and then read the cache folder or the ad panels. Network tests
 * watch the Admob ad objects, the Monetization shown list, the analytics log and the opened URLs.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Monetization;
using Xunit;

/// <summary>The home scene, its buttons, the game's own ads, the ad networks and sharing.</summary>
public class HomeTests : GameTest
{
	/// <summary>
	/// Writes content to the persistent data folder and returns a file URL, so downloads run
	/// without a network.
	/// </summary>
	static string Source(string name, string content)
	{
		string path = Path.Combine(Application.persistentDataPath, name);
		File.WriteAllText(path, content);
		return "file://" + path;
	}

	/// <summary>
	/// Lists every file in MyAds' cache folder.
	/// </summary>
	static string[] Cached()
	{
		return Directory.GetFiles(MyAds.instance.path);
	}

	[Fact]
	public void HomeShowsLoadingThenRequestsEveryAd()
	{
		Engine.LoadScene("Welcome");
		HomeUI home = Object.FindObjectOfType<HomeUI>();
		Assert.True(home.LoadingUI.activeSelf);
		// Loading stays up until about 2 s. Only after that are all three Admob ads loaded and the
		// banner shown.
		Engine.Run(1.9f);
		Assert.True(home.LoadingUI.activeSelf);
		Assert.Null(Ads.instance.AdmobOtherAD);
		Engine.Run(0.2f);
		Assert.False(home.LoadingUI.activeSelf);
		Assert.True(MyAds.instance.hasShowLoading);
		Assert.True(Ads.instance.AdmobOtherAD.IsLoaded() && Ads.instance.AdmobGameOverAD.IsLoaded() && Ads.instance.AdmobRewardedAD.IsLoaded());
		Assert.True(Ads.instance.isBannerShowing);
		Assert.True(Directory.Exists(MyAds.instance.path));
		Assert.Contains("Admob initialized for YOUR_ADMOB_APP_ID", Debug.log);

		Debug.log.Clear();
		Engine.LoadScene("Welcome");
		// A second visit shows the banner at once and skips loading. The extra MyAds goes after a
		// frame, leaving one.
		Assert.Contains("Admob shows YOUR_ADMOB_BANNER_UNIT_ID", Debug.log);
		Assert.False(Object.FindObjectOfType<HomeUI>().LoadingUI.activeSelf);
		Engine.Frame();
		Assert.Single(Object.FindObjectsOfType<MyAds>());
	}

	[Fact]
	public void HomeButtons()
	{
		Home();
		HomeUI home = Object.FindObjectOfType<HomeUI>();
		home.OnClickHomeRateBtn();
		home.OnClickHomeMoreBtn();
		home.OnClickExitSniperShootWarBtn();
		home.OnClickExitProStrikeBtn();
		// The four store links open in the order of the clicks.
		Assert.Equal(new[] { "https://play.google.com/store/apps/details?id=com.dallevex.gunshootwar",
			"https://play.google.com/store/apps/developer?id=DALLEVEX+Studio",
			"https://play.google.com/store/apps/details?id=com.dallevex.snipershootwar",
			"https://play.google.com/store/apps/details?id=com.dallevex.professionalstriker3d" }, Application.openedURLs);

		MyAds.instance.ShowADValue = 0;
		home.OnClickHomeExitBtn();
		Assert.False(home.exitUI.activeSelf);
		// With ShowADValue 0, the exit dialog appears within 0.3 s of the click.
		Engine.Run(0.3f);
		Assert.True(home.exitUI.activeSelf);
		home.OnClickExitNoBtn();
		Assert.False(home.exitUI.activeSelf);
		home.exitUI.SetActive(true);
		home.OnClickExitCloseBtn();
		Assert.False(home.exitUI.activeSelf);
		home.OnClickExitYesBtn();
		Assert.True(Application.quitRequested);

		home.OnClickHomeSettingBtn();
		Engine.Frame();
		// Settings loads the menu scene with panelID 1. The settings panel appears one frame
		// later.
		Assert.Equal("menu", Application.loadedLevelName);
		Assert.Equal(1, MyDefine.panelID);
		Engine.Frame();
		Assert.NotNull(GameObject.Find("SettingPanel(Clone)"));
	}

	[Fact]
	public void OwnAdsAreDownloadedOnce()
	{
		Engine.LoadScene("Welcome");
		MyAds.instance.AD1ImageURL = Source("image.png", "image");
		MyAds.instance.AD1IconURL = Source("icon.png", "icon");
		MyAds.instance.VideoAD1URL = Source("video.mp4", "video");
		MyAds.instance.AD2ImageURL = "file:///no/such/file.png";
		Engine.Run(2.1f);
		Engine.Frame();
		// Three files are cached because the missing fourth source is skipped. Each is named by
		// the cache path, the URL's GetHashCode and an extension.
		Assert.Equal(3, Cached().Length);
		Assert.Contains("image", File.ReadAllText(MyAds.instance.path + MyAds.instance.AD1ImageURL.GetHashCode() + ".PNG"));
		Assert.True(File.Exists(MyAds.instance.path + MyAds.instance.VideoAD1URL.GetHashCode() + ".mp4"));

		File.WriteAllText(MyAds.instance.path + MyAds.instance.AD1ImageURL.GetHashCode() + ".PNG", "kept");
		MyAds.instance.RequestAD1Images();
		Engine.Frame();
		// A file already in the cache is not downloaded again.
		Assert.Equal("kept", File.ReadAllText(MyAds.instance.path + MyAds.instance.AD1ImageURL.GetHashCode() + ".PNG"));
		Assert.Equal(3, Cached().Length);
	}

	[Fact]
	public void OwnAdsShowFirstThenSecondOncePerSession()
	{
		Engine.LoadScene("Welcome");
		MyAds my = MyAds.instance;
		my.AD1ImageURL = Source("a1.png", "a1");
		my.AD1IconURL = Source("i1.png", "i1");
		my.AD2ImageURL = Source("a2.png", "a2");
		my.AD2IconURL = Source("i2.png", "i2");
		my.AD1ID = "one.app";
		my.VideoAD1URL = Source("v1.mp4", "v1");
		my.VideoAD2URL = Source("v2.mp4", "v2");
		Engine.Run(2.1f);
		Engine.Frame();
		my.ShowAD();
		Engine.Frame();
		// The first ShowAD shows ad 1, hides the banner and logs a show event.
		Assert.True(my.ADUI.activeSelf && my.AD1.activeSelf && !my.AD2.activeSelf);
		Assert.Contains("AD1 Show", AnalyticsEvent.sent);
		Assert.False(Ads.instance.isBannerShowing);
		Assert.NotNull(my.AD1Image.texture);

		my.ADDownloadBtn.onClick.Invoke();
		Assert.False(my.ADUI.activeSelf);
		Assert.Contains("AD1 Click", AnalyticsEvent.sent);
		Assert.Contains("https://play.google.com/store/apps/details?id=one.app", Application.openedURLs);

		Object.FindObjectOfType<HomeUI>().OnClickExitNoBtn();
		// Closing the exit dialog shows ad 2. After both ads have shown, ShowAD shows nothing
		// more.
		Assert.True(my.ADUI.activeSelf && my.AD2.activeSelf && !my.AD1.activeSelf);
		my.ADCloseBtn.onClick.Invoke();
		Assert.False(my.ADUI.activeSelf);
		my.ShowAD();
		Assert.False(my.ADUI.activeSelf);

		my.ShowVideoAD();
		Assert.True(my.VideoADUI.activeSelf && my.VideoAD1Player.gameObject.activeSelf);
		my.ShowVideoAD();
		// Video ads alternate, ad 1 first and then ad 2.
		Assert.True(my.VideoAD2Player.gameObject.activeSelf && !my.VideoAD1Player.gameObject.activeSelf);
		my.VideoADDownloadBtn.onClick.Invoke();
		Assert.False(my.VideoADUI.activeSelf);
	}

	[Fact]
	public void NetworksArePickedByWhatIsReady()
	{
		Home();
		Ads ads = Ads.instance;
		Assert.True(ads.HasAD());
		Assert.True(ads.HasRewardedAD());
		ads.ShowExitAD();
		// Without a UIManager in the scene, exit ads show nothing.
		Assert.Equal(0, ads.AdmobOtherAD.shows);
		Assert.Empty(Monetization.shown);

		Scenes.Obj("UI", null, typeof(UIManager));
		ads.ShowExitAD();
		Assert.Equal(1, ads.AdmobOtherAD.shows);
		ads.ShowExitAD();
		// Exit and game-over ads try Admob first and fall back to the Monetization placement on
		// the next call.
		Assert.Equal(new[] { "OtherID" }, Monetization.shown);

		ads.ShowAdmobADValue = 1f;
		ads.ShowGameOverAD();
		Assert.Equal(1, ads.AdmobGameOverAD.shows);
		ads.ShowGameOverAD();
		Assert.Equal("GameOverID", Monetization.shown[1]);

		int rewarded = 0;
		Ads.RewardedHandle handler = () => rewarded++;
		Ads.OnSuccessRewarded += handler;
		ads.ShowRewardedAD();
		// The handler is removed because the event is static and would otherwise outlive this
		// test.
		Ads.OnSuccessRewarded -= handler;
		Assert.Equal(1, rewarded);
		Assert.Equal("RewardedID", Monetization.shown[2]);

		ads.HideBanner();
		Assert.False(ads.isBannerShowing);
	}

	[Fact]
	public void ShareHandsSubjectAndDownloadLinkToTheSheet()
	{
		Home();
		MyShare share = Scenes.Obj("Share", null, typeof(MyShare)).GetComponent<MyShare>();
		Engine.Frame();
		share.ShareText();
		// The subject is the invitation alone. The text adds the store link after a space.
		Assert.Equal("Join me on this game, it's awesome!", NativeShare.sharedSubject);
		Assert.Equal("Join me on this game, it's awesome! https://play.google.com/store/apps/details?id=com.dallevex.gunshootwar", NativeShare.sharedText);
	}
}
