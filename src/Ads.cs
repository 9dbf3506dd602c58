/*
 * Wraps two ad networks, Google Mobile Ads (AdMob) and Unity Monetization, behind one
 * scene-persistent singleton that other scripts reach through Ads.instance. Start initializes both
 * SDKs, and the Request methods then build and load the AdMob banner, interstitial and rewarded
 * objects. The Has methods report whether either network has an ad ready. For interstitials, the
 * Show methods pick a network by a random roll against ShowAdmobADValue; for rewarded ads, they
 * try Unity placements first. A completed rewarded view on either network ends in the static
 * OnSuccessRewarded event, so listeners must subscribe before the ad finishes.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.Monetization;
using UnityEngine.Analytics;

public class Ads : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake; other scripts reach the ad code only through this reference.
    /// </summary>
    public static Ads instance;

    /// <summary>
    /// Appended in Awake to the two base store URLs to form ThisAppDownloadURL and ThisAppRateURL.
    /// </summary>
    public string ThisAppID = "com.dallevex.gunshootwar";
    [HideInInspector] public string ThisAppDownloadURL;
    [HideInInspector] public string ThisAppRateURL;
    [HideInInspector] private string DownloadURL = "https://play.google.com/store/apps/details?id=";
    [HideInInspector] private string RateURL = "https://play.google.com/store/apps/details?id=";
    [HideInInspector] public string PrivacyURL = "https://www.privacy-site.example/privacy";

    [Header("---UnityAds---")]
    public string UnityAppID = "YOUR_UNITY_GAME_ID";
    /// <summary>
    /// Unity placement IDs. UnityDefaultID and UnityDefaultRewardedID are used as fallbacks when
    /// the dedicated placements are not ready.
    /// </summary>
    public string UnityGameOverID = "GameOverID";
    public string UnityOtherID = "OtherID";
    public string UnityRewardedID = "RewardedID";
    public string UnityDefaultRewardedID= "rewardedVideo";
    public string UnityDefaultID = "video";

    public CurrentRewardedType myCurrentRewardedType;
   
    [Header("---AdmobAds---")]
    public float ShowAdmobADValue = 0.5f;
    public string AdmobAppID = "YOUR_ADMOB_APP_ID";
    public string AdmobGameOverID= "YOUR_ADMOB_GAMEOVER_UNIT_ID";
    public string AdmobOtherID = "YOUR_ADMOB_OTHER_UNIT_ID";
    public string AdmobBannerID = "YOUR_ADMOB_BANNER_UNIT_ID";
    public string AdmobRewardedID = "YOUR_ADMOB_REWARDED_UNIT_ID";
    /// <summary>
    /// The Request methods create these AdMob objects, and they stay null until then. The Has and
    /// Show methods expect the matching request to have run first.
    /// </summary>
    private BannerView AdmobBannerAD;
    public InterstitialAd AdmobOtherAD;
    public InterstitialAd AdmobGameOverAD;
    public RewardedAd AdmobRewardedAD;
    float deltaTime = 0.0f;
    /// <summary>
    /// hasShowBanner becomes true once a banner has been requested, and HideBanner checks it.
    /// isBannerShowing follows the last request, show or hide.
    /// </summary>
    public bool hasShowBanner = false;
    public bool isBannerShowing = false;

    void Awake()
    {
        // Keeps one instance across scene loads. The first copy is marked persistent, and any
        // later copy, such as one in a reloaded scene, destroys its own GameObject.
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(gameObject);
        }
        else
        {
            Destroy(gameObject);
        }

        // Both URLs are a base store URL plus ThisAppID, and the two bases hold the same text
        // here.
        ThisAppDownloadURL = DownloadURL + ThisAppID;
        ThisAppRateURL = RateURL + ThisAppID;
    }

    public void Start()
    {
        MobileAds.SetiOSAppPauseOnBackground(false);

        MobileAds.Initialize(AdmobAppID);

        // The second argument turns Unity's test mode off.
        Monetization.Initialize(UnityAppID, false);
    }

    public bool HasAD()
    {
        // True if either network has an interstitial ready, checking AdMob first. Rewarded ads are
        // not counted.
        if (HasAdmobAD() || HasUnityAD())
        {
            return true;
        }
        return false;
    }
    public bool HasAdmobAD()
    {
        if (AdmobGameOverAD.IsLoaded() || AdmobOtherAD.IsLoaded())
        {
            return true;
        }
        return false;
    }
    public bool HasUnityAD()
    {
        // UnityDefaultID counts here because ShowUnityOtherAD falls back to it.
        if (Monetization.IsReady(UnityGameOverID) || Monetization.IsReady(UnityOtherID) ||  Monetization.IsReady(UnityDefaultID))
        {
            return true;
        }
        return false;
    }

    public bool HasRewardedAD()
    {
        // Checks in the same order ShowRewardedAD tries the networks, Unity first.
        if (HasUnityRewardedAD() || HasAdmobRewardedAD())
        {
            return true;
        }
        return false;
    }

    public bool HasAdmobRewardedAD()
    {
        if (AdmobRewardedAD.IsLoaded())
        {
            return true;
        }
        return false;
    }
    public bool HasUnityRewardedAD()
    {
        if (Monetization.IsReady(UnityRewardedID) || Monetization.IsReady(UnityDefaultRewardedID))
        {
            return true;
        }
        return false;
    }


    public void ShowGameOverAD()
    {
        // Unity is chosen when the roll beats ShowAdmobADValue and its game-over placement is
        // ready, or whenever the AdMob interstitial is not loaded. Example with 0.5: a roll of 0.8
        // with Unity ready gives Unity, and a roll of 0.3 with AdMob loaded gives AdMob. With
        // AdMob unloaded, Unity is tried anyway, and nothing shows if it is not ready either.
        if ((UnityEngine.Random.Range(0f, 1f) > ShowAdmobADValue && Monetization.IsReady(UnityGameOverID)) || !AdmobGameOverAD.IsLoaded())
        {
            ShowUnityGameOverAD();
        }
        else
        {
            ShowAdmobGameOverAD();
        }
    }

    public void ShowOtherAD()
    {
        // Same split as ShowGameOverAD, but ShowUnityOtherAD can also fall back to the default
        // Unity placement.
        if ((UnityEngine.Random.Range(0f, 1f) > ShowAdmobADValue && Monetization.IsReady(UnityOtherID)) || !AdmobOtherAD.IsLoaded())
        {
            ShowUnityOtherAD();
        }
        else
        {
            ShowAdmobOtherAD();
        }
    }


    public void ShowExitAD()
    {
        // Unlike the random split, the exit path tries AdMob first and uses Unity only when AdMob
        // has nothing loaded. If neither is ready, nothing shows.
        if (AdmobOtherAD.IsLoaded())
        {
            ShowAdmobOtherAD();
        }
        else if (Monetization.IsReady(UnityOtherID))
        {
            ShowUnityOtherAD();
        }
    }

    public void ShowRewardedAD()
    {
        // Unity placements come first, dedicated before default, and both branches go through
        // ShowUnityRewardedAD, which checks again. AdMob is the last resort, and
        // ShowAdmobRewardedAD skips the show when nothing is loaded.
        if (Monetization.IsReady(UnityRewardedID))
        {
            ShowUnityRewardedAD();
        }
        else if (Monetization.IsReady(UnityDefaultRewardedID))
        {
            ShowUnityRewardedAD();
        }
        else
        {
            ShowAdmobRewardedAD();
        }
    }

    public void ShowUnityGameOverAD()
    {
        if (Monetization.IsReady(UnityGameOverID))
        {
            // The as-cast yields null when the placement content is not a showable ad, and the
            // Show is then skipped.
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(UnityGameOverID) as ShowAdPlacementContent;

            if (ad != null)
            {
                ad.Show();
            }
        }
    }


    public void ShowUnityOtherAD()
    {
        if (Monetization.IsReady(UnityOtherID))
        {
            // If the dedicated placement is not ready, the default placement below is tried
            // instead.
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(UnityOtherID) as ShowAdPlacementContent;

            if (ad != null)
            {
                ad.Show();
            }
        }
        else  if (Monetization.IsReady(UnityDefaultID))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(UnityDefaultID) as ShowAdPlacementContent;

            if (ad != null)
            {
                ad.Show();
            }
        }
    }

    public void ShowUnityRewardedAD()
    {

        if (Monetization.IsReady(UnityRewardedID))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(UnityRewardedID) as ShowAdPlacementContent;
            // The callback hands the result to AdFinished, which grants the reward only for a
            // completed view.
            ad.Show((result) => AdFinished(result));
        }
        else if (Monetization.IsReady(UnityDefaultRewardedID))
        {
            ShowAdPlacementContent ad = Monetization.GetPlacementContent(UnityDefaultRewardedID) as ShowAdPlacementContent;
            ad.Show((result) => AdFinished(result));
        }

    }
    public delegate void RewardedHandle();
    /// <summary>
    /// Raised by both networks after a completed rewarded view. Because the event is static,
    /// handlers stay attached across scenes until they remove themselves.
    /// </summary>
    public static event RewardedHandle OnSuccessRewarded;
    private void AdFinished(ShowResult result)
    {
        // Skipped or failed Unity views raise nothing.
        if (result == ShowResult.Finished)
        {
           
            OnSuccessRewarded();
        }
    }
    public void ShowAdmobGameOverAD()
    {
        // An AdMob interstitial is shown only while a UIManager exists in the current scene.
        if (AdmobGameOverAD.IsLoaded() && GameObject.FindObjectOfType<UIManager>() != null)
        {
            AdmobGameOverAD.Show();
        }
    }
    public void ShowAdmobOtherAD()
    {
        if (AdmobOtherAD.IsLoaded() && GameObject.FindObjectOfType<UIManager>() != null)
        {
            AdmobOtherAD.Show();
        }
    }

 
    public void ShowAdmobRewardedAD()
    {
        if (AdmobRewardedAD.IsLoaded())
        {
            AdmobRewardedAD.Show();
        }
    }

    public void ShowBanner()
    {
        // isBannerShowing changes only when the SDK reports the banner loaded; otherwise the call
        // does nothing.
        if (AdmobBannerAD.IsLoaded())
        {
            AdmobBannerAD.Show();
            isBannerShowing = true;
        }
    }
    public void HideBanner()
    {
        // Does nothing until RequestAdmobBanner has run, since only that method sets
        // hasShowBanner.
        if (hasShowBanner)
        {
            AdmobBannerAD.Hide();
            isBannerShowing = false;
        }
    }

    public void Update()
    {
        deltaTime += (Time.deltaTime - deltaTime) * 0.1f;
    }
    #region AdmobAD
    private AdRequest CreateAdRequest()
    {
        // Every AdMob load uses this builder, which also registers a test device ID.
        return new AdRequest.Builder()
            .AddTestDevice("YOUR_TEST_DEVICE_ID")
            .Build();
    }

    public void RequestAdmobBanner()
    {
        // The previous banner is destroyed before the field is replaced, so repeated requests
        // leave only one native banner.
        if (AdmobBannerAD != null)
        {
            AdmobBannerAD.Destroy();
        }

        // IAB-sized banner anchored to the bottom of the screen.
        AdmobBannerAD = new BannerView(AdmobBannerID, AdSize.IABBanner, AdPosition.Bottom);

        AdmobBannerAD.OnAdLoaded += HandleAdLoaded;

        AdmobBannerAD.LoadAd(CreateAdRequest());

        // Both flags are set as soon as loading starts, before HandleAdLoaded fires.
        hasShowBanner = true;
        isBannerShowing = true;
    }

    public void RequestAdmobOtherAD()
    {
        // Each request destroys the previous interstitial and builds a new one, because an
        // interstitial object is loaded once.
        if (AdmobOtherAD != null)
        {
            AdmobOtherAD.Destroy();
        }

        AdmobOtherAD = new InterstitialAd(AdmobOtherID);

        AdmobOtherAD.OnAdLoaded += HandleOtherADLoaded;

        AdmobOtherAD.LoadAd(CreateAdRequest());
    }

    public void RequestAdmobGameOverAD()
    {
        if (AdmobGameOverAD != null)
        {
            AdmobGameOverAD.Destroy();
        }

        AdmobGameOverAD = new InterstitialAd(AdmobGameOverID);

        AdmobGameOverAD.OnAdLoaded += HandleGameOverADLoaded;

        AdmobGameOverAD.LoadAd(CreateAdRequest());
    }

  

    public void RequestAdmobRewardedAD()
    {
        CreateAndLoadRewardedAd();
    }

    public void CreateAndLoadRewardedAd()
    {
        // Each call builds a fresh rewarded ad and hooks HandleUserEarnedReward, so an AdMob
        // reward reaches OnSuccessRewarded.
        AdmobRewardedAD = new RewardedAd(AdmobRewardedID);

        AdmobRewardedAD.OnAdLoaded += HandleRewardedAdLoaded;
        AdmobRewardedAD.OnUserEarnedReward += HandleUserEarnedReward;

        AdRequest request = CreateAdRequest();
        AdmobRewardedAD.LoadAd(request);
    }

    #region Banner callback handlers

    /// <summary>
    /// Logs only.
    /// </summary>
    public void HandleAdLoaded(object sender, EventArgs args)
    {
        print("HandleAdLoaded event received");
    }

    public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleFailedToReceiveAd event received with message: "
                    + args.Message);
    }


    public void HandleAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }


    public void HandleAdClosed(object sender, EventArgs args)
    {
        print("HandleAdClosed event received");
    }

    public void HandleAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }
    #endregion

    #region GameOverCallback handlers

    public void HandleGameOverADLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleGameOverADlFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleGameOverADOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }


    public void HandleGameOverADClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleGameOverADLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region OtherCallback handlers

    public void HandleOtherADLoaded(object sender, EventArgs args)
    {
        print("HandleInterstitialLoaded event received");
    }

    public void HandleOtherADlFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("HandleInterstitialFailedToLoad event received with message: "
                            + args.Message);
    }

    public void HandleOtherADOpened(object sender, EventArgs args)
    {
        print("HandleInterstitialOpened event received");
    }


    public void HandleOtherADClosed(object sender, EventArgs args)
    {
        print("HandleInterstitialClosed event received");
    }

    public void HandleOtherADLeftApplication(object sender, EventArgs args)
    {
        print("HandleInterstitialLeftApplication event received");
    }
    #endregion

    #region Reward backed ad callback handlers

    public void HandleRewardedAdLoaded(object sender, EventArgs args)
    {
        print("HandleRewardedAdLoaded event received");
    }

    public void HandleRewardedAdFailedToLoad(object sender, AdErrorEventArgs args)
    {
        print(
            "HandleRewardedAdFailedToLoad event received with message: " + args.Message);
    }

    public void HandleRewardedAdOpening(object sender, EventArgs args)
    {
        print("HandleRewardedAdOpening event received");
    }

    public void HandleRewardedAdFailedToShow(object sender, AdErrorEventArgs args)
    {
        print(
            "HandleRewardedAdFailedToShow event received with message: " + args.Message);
    }

    public void HandleRewardedAdClosed(object sender, EventArgs args)
    {
        print("HandleRewardedAdClosed event received");
    }

    /// <summary>
    /// Logs the reward type and amount from AdMob, then raises the same event that AdFinished
    /// raises for Unity, so listeners need not know which network granted the reward.
    /// </summary>
    public void HandleUserEarnedReward(object sender, Reward args)
    {
        string type = args.Type;
        double amount = args.Amount;
        print(
            "HandleRewardedAdRewarded event received for " + amount.ToString() + " " + type);

        OnSuccessRewarded();
    }
    #endregion
    #endregion
    /// <summary>
    /// Reward kinds a rewarded ad can be for, numbered from 0 for none.
    /// </summary>
    public enum CurrentRewardedType
    {
        Null =0,
        GetWeaponA = 1,
        GetWeaponB = 2,
        GetWeaponC = 3,
        GetWeaponABullet = 4,
        GetWeaponBBullet = 5,
        GetWeaponCBullet = 6,
        ContinueGame = 7,
    }
}
