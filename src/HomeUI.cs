/*
 * Drives the home screen: it resets pause state on entry, starts ads, runs the exit dialog and
 * sends buttons to the menu scene or to store pages. On the first visit, a two-second loading
 * panel runs before the AdMob ads in Ads are requested. Later visits skip those requests and show
 * the banner at once. Both paths then request and show content through MyAds. Every button handler
 * first plays the clip on this GameObject's AudioSource.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class HomeUI : MonoBehaviour {
    public GameObject exitUI;
    public GameObject LoadingUI;
    private AudioSource myAudioSource;

    void Awake()
    {
        myAudioSource = gameObject.GetComponent<AudioSource>();
        MyDefine.isStoped = false;
        // Undoes any pause left from another scene. The loading coroutine's WaitForSeconds uses
        // scaled time and would never finish at a time scale of zero.
        Time.timeScale = 1;
        // MyAds.instance.hasShowLoading is set only at the end of the loading coroutine, so after
        // one completed loading screen, later visits skip it and the Request calls on Ads.
        if (!MyAds.instance.hasShowLoading)
        {
            StartCoroutine(ShowLoadingUI());
        }
        else
        {
            Ads.instance.ShowBanner();
            MyAds.instance.RequestAD1Images();
            MyAds.instance.RequestAD2Images();
            MyAds.instance.RequestVideoAD1();
            MyAds.instance.RequestVideoAD2();
            MyAds.instance.ShowAD();
            MyAds.instance.ShowVideoAD();
        }
    }

    IEnumerator ShowLoadingUI()
    {
        LoadingUI.SetActive(true);
        yield return new WaitForSeconds(2f);
        LoadingUI.SetActive(false);
        MyAds.instance.hasShowLoading = true;
        Ads.instance.RequestAdmobBanner();
        Ads.instance.RequestAdmobGameOverAD();
        Ads.instance.RequestAdmobOtherAD();
        Ads.instance.RequestAdmobRewardedAD();

        MyAds.instance.RequestAD1Images();
        MyAds.instance.RequestAD2Images();
        MyAds.instance.RequestVideoAD1();
        MyAds.instance.RequestVideoAD2();
        MyAds.instance.ShowAD();
        MyAds.instance.ShowVideoAD();
    }


    IEnumerator ShowExit()
    {
        // MyAds content takes priority, and the exit ad from Ads is tried only when MyAds
        // declines. That path waits 0.2 seconds before the exit dialog appears.
        if (MyAds.instance.ShouldShowAD())
        {
            MyAds.instance.ShowAD();
        }
        else
        if (Ads.instance.HasAD())
        {
            Ads.instance.ShowExitAD();
            yield return new WaitForSeconds(0.2f);
        }

        exitUI.SetActive(true);
    }

    public void OnClickExitYesBtn()
    {
        myAudioSource.Play();
        Application.Quit();
    }

    public void OnClickExitNoBtn()
    {
        myAudioSource.Play();
        MyAds.instance.ShowAD();
        exitUI.SetActive(false);
    }

    public void OnClickExitCloseBtn()
    {
        myAudioSource.Play();
        MyAds.instance.ShowVideoAD();
        exitUI.SetActive(false);
    }

    public void OnClickExitSniperShootWarBtn()
    {
        myAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.snipershootwar");
    }

    public void OnClickExitProStrikeBtn()
    {
        myAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.dallevex.professionalstriker3d");
    }


    public void OnClickHomeExitBtn()
    {
        myAudioSource.Play();
        // The coroutine keeps running on its own, so HideVideoAD below runs in the same frame,
        // before any 0.2-second wait ends.
        StartCoroutine(ShowExit());
        MyAds.instance.HideVideoAD();
    }

    public void OnClickHomeRateBtn()
    {
        myAudioSource.Play();
        // Opens ThisAppDownloadURL, which Ads.Awake builds in the same way as the rate URL.
        Application.OpenURL(Ads.instance.ThisAppDownloadURL);
    }

    public void OnClickHomeShareBtn()
    {
        myAudioSource.Play();
    }

    public void OnClickHomeSettingBtn()
    {
        myAudioSource.Play();
        // panelID is set to 1 here and to 0 by the play button before the same menu scene loads.
        MyDefine.panelID = 1;
        MyAds.instance.HideVideoAD();
        SceneManager.LoadScene("menu");
    }
    public void OnClickHomePlayBtn()
    {
        myAudioSource.Play();
        MyDefine.panelID = 0;
        // LoadScene takes effect at the end of the frame, so the HideVideoAD call after it still
        // runs.
        SceneManager.LoadScene("menu");
        MyAds.instance.HideVideoAD();
    }
    public void OnClickHomeMoreBtn()
    {
        myAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/developer?id=DALLEVEX+Studio");
    }
}
