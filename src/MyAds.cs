/*
 * Keeps one instance across scenes that caches two full-screen image ads and two video ads as
 * files, then shows them on request. The Request methods build each cache path from the ad URL and
 * start a download coroutine when the file is absent. The IsLoaded checks then find those files
 * and hand them to RawImages or VideoPlayers. ShowAD and ShowVideoAD pick an ad by chance and by
 * show-once flags. The button handlers close the overlay, restore the banner through the Ads
 * singleton and open the store page. The Request methods must run before the IsLoaded checks can
 * succeed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Video;
using UnityEngine.SceneManagement;
using UnityEngine.Analytics;

public class MyAds : MonoBehaviour {

	/// <summary>
	/// Set by the first instance to wake. Any later copy destroys its own game object.
	/// </summary>
	public static MyAds instance = null;

	public bool hasShowLoading = false;

	/// <summary>
	/// Records which image ad is on screen, so the download button can log the matching click
	/// event.
	/// </summary>
	public enum CurrentMyADName{
		Null,
		AD1,
		AD2
	}

	[Header("---FullAD UI---")]
	FileInfo AD1ImageFile;
	FileInfo AD1IconFile;
	FileInfo AD2ImageFile;
	FileInfo AD2IconFile;
	string AD1ImageCachedPathURL;
	string AD1IconCachedPathURL;
	string AD2ImageCachedPathURL;
	string AD2IconCachedPathURL;

	public CurrentMyADName myCurrentADName = CurrentMyADName.Null;

	public bool hasShowAD1 = false;
	public bool hasShowAD2 = false;

	public GameObject ADUI;

	public GameObject AD1;
	public RawImage AD1Image;
	public RawImage AD1Icon;
	public Text AD1NameText;
	/// <summary>
	/// Store page prefix. ShowAD1, ShowAD2 and the video methods append an ad ID to it to build the
	/// URL opened on click.
	/// </summary>
	string DownloadURL = "https://play.google.com/store/apps/details?id=";
	/// <summary>
	/// Gate for ShouldShowAD: a random draw from 0 to 1 must fall below it, so a value of 0.3 lets
	/// roughly three calls in ten through.
	/// </summary>
	public float ShowADValue = 1f;
	public string AD1ID = string.Empty;
	public string AD1Name = string.Empty;
	public string AD1IconURL = string.Empty;
	public string AD1ImageURL = string.Empty;

	public GameObject AD2;
	public RawImage AD2Image;
	public RawImage AD2Icon;
	public Text AD2NameText;
	public string AD2ID = string.Empty;
	public string AD2Name = string.Empty;
	public string AD2IconURL = string.Empty;
	public string AD2ImageURL = string.Empty;


	public Button ADDownloadBtn;
	public Button ADCloseBtn;
	string MyADStoreURL;

	[SerializeField]
	bool hasDownloadAD1Icon = false;
	[SerializeField]
	bool hasDownloadAD1Image = false;
	[SerializeField]
	bool hasDownloadAD2Icon = false;
	[SerializeField]
	bool hasDownloadAD2Image = false;

	[Header("---VideoAD UI---")]
	public GameObject VideoADUI;
	public Button VideoADDownloadBtn;

	public VideoPlayer VideoAD1Player;
	public VideoPlayer VideoAD2Player;
	public RawImage VideoAD1Image;
	public RawImage VideoAD2Image;
	public Text VideoADName;

	string VideoADStoreURL;
	
	[Header("---VideoAD---")]
	FileInfo VideoAD1File;
	FileInfo VideoAD2File;
	string VideoAD1CachedPathURL;
	string VideoAD2CachedPathURL;

	public bool hasShowVideoAD1 = false;
	public bool hasShowVideoAD2 = false;

	/// <summary>
	/// ShowVideoADValue gates ShowVideoAD the same way. ShowVideoAD1Value is the chance of picking
	/// video 1 once both videos have been shown, and a value of exactly 1 limits ShowVideoAD to
	/// video 1.
	/// </summary>
	public float ShowVideoADValue = 1f;
	public float ShowVideoAD1Value = 0.5f;

	public string VideoAD1Name = string.Empty;
	public string VideoAD1ID = string.Empty;
	public string VideoAD1URL = string.Empty;

	public string VideoAD2Name = string.Empty;
	public string VideoAD2ID = string.Empty;
	public string VideoAD2URL = string.Empty;

	AudioSource audioSource;

	void Awake(){

		if(instance == null){

			instance = this;

			// Keeps the ad UI and its cached paths alive across scene loads.
			DontDestroyOnLoad(this.gameObject);

		}else{

			Destroy(this.gameObject);

		}

		ADDownloadBtn.onClick.AddListener(OnClickADDownloadBtn);

		ADCloseBtn.onClick.AddListener(OnClickADCloseBtn);

		VideoADDownloadBtn.onClick.AddListener(OnClickVideoADBtn);
		
		// Click sound played by every button handler, so an AudioSource must sit on this object.
		audioSource = GetComponent<AudioSource>();

	}

	// Use this for initialization
	void Start () {

		
		
	}

	/// <summary>
	/// Logs the click for the image ad that was shown, closes the overlay and restores the banner
	/// hidden when the ad opened. It then opens the store URL set by ShowAD1 or ShowAD2.
	/// </summary>
	void OnClickADDownloadBtn(){

		audioSource.Play();
		
		if(myCurrentADName == CurrentMyADName.AD1){
			
			AnalyticsEvent.Custom("AD1 Click");
			
		}

		if(myCurrentADName == CurrentMyADName.AD2){
			
			AnalyticsEvent.Custom("AD2 Click");

		}


		ADUI.SetActive(false);

		Ads.instance.ShowBanner();

		Application.OpenURL(MyADStoreURL);

	}

	void OnClickADCloseBtn(){

		audioSource.Play();
		
		ADUI.SetActive(false);

		Ads.instance.ShowBanner();

	}


	/// <summary>
	/// Closes the video overlay before opening the store. Unlike the image ad path, this handler
	/// does not call ShowBanner.
	/// </summary>
	void OnClickVideoADBtn(){

		audioSource.Play();

		VideoADUI.SetActive(false);

		Application.OpenURL(VideoADStoreURL);

	}

	/// <summary>
	/// Returns true only when the draw is below ShowADValue and hasShowAD1 or hasShowAD2 is still
	/// false.
	/// </summary>
	public bool ShouldShowAD(){

		float ranADValue = UnityEngine.Random.value;

		if(ranADValue < ShowADValue){


			if(hasShowAD1 == true 
				&& hasShowAD2 == true){

				return false;

			}else{

				return true;

			}


		}else{

			return false;

		}

	}

	/// <summary>
	/// AD1 is preferred, and AD2 is tried only when AD1's files are missing or it was already
	/// shown. The IsLoaded calls also start the texture loads that fill the panel. If neither ad
	/// qualifies, nothing changes and the banner stays.
	/// </summary>
	public void ShowAD(){

		if(ShouldShowAD()){

			if(AD1IsLoaded()
				&& hasShowAD1 == false){

				ShowAD1();

				Ads.instance.HideBanner();
					
			}else if(AD2IsLoaded()
					 && hasShowAD2 == false){

				ShowAD2();

				Ads.instance.HideBanner();
	

			}

		}


	}

	/// <summary>
	/// Sets the store URL and the show flag before the panel can be clicked. The textures arrive
	/// from coroutines started by AD1IsLoaded, so they may appear after the panel is active.
	/// </summary>
	public void ShowAD1(){

		Ads.instance.HideBanner();

		AD1NameText.text = AD1Name;

		MyADStoreURL = DownloadURL + AD1ID;

		ADUI.SetActive(true);
		AD1.SetActive(true);
		AD2.SetActive(false);

		hasShowAD1 = true;

		myCurrentADName = CurrentMyADName.AD1;

		AnalyticsEvent.Custom("AD1 Show");

	}


	/// <summary>
	/// Same as ShowAD1 for the second ad, hiding AD1's panel.
	/// </summary>
	public void ShowAD2(){

		Ads.instance.HideBanner();

		AD2NameText.text = AD2Name;

		MyADStoreURL = DownloadURL + AD2ID;

		ADUI.SetActive(true);
		AD1.SetActive(false);
		AD2.SetActive(true);

		hasShowAD2 = true;

		myCurrentADName = CurrentMyADName.AD2;

		AnalyticsEvent.Custom("AD2 Show");

	}

	/// <summary>
	/// Example: with ShowVideoAD1Value 0.5 and both videos already shown, a second draw of 0.3
	/// plays video 1 if its file exists, else video 2. A draw of 0.7 tries video 2 first.
	/// </summary>
	public void ShowVideoAD(){

		float ranADValue = UnityEngine.Random.value;

		if(ranADValue < ShowVideoADValue){

			// Both IsLoaded calls in this log line also assign each player's url when its file
			// exists.
			Debug.Log ("video ad 1 load:" + VideoAD1IsLoaded () + "  video ad2 load: " + VideoAD2IsLoaded ());
			// An exact float comparison, so only a value of 1 takes this branch.
			if(ShowVideoAD1Value == 1){

				if(VideoAD1IsLoaded()){

					ShowVideoAD1();

				}

			}else{

				if(hasShowVideoAD1 == true 
				   && hasShowVideoAD2 == true){

					float ranValue = UnityEngine.Random.value;

					if(ranValue < ShowVideoAD1Value){

						if(VideoAD1IsLoaded()){
		
							ShowVideoAD1();

						}else if(VideoAD2IsLoaded()){
							
							ShowVideoAD2();

						}


					}else{

						if(VideoAD2IsLoaded()){

							ShowVideoAD2();

						}else if(VideoAD1IsLoaded()){

							ShowVideoAD1();

						}


					}

				}else{


					// Until both videos have been shown, the unseen one plays first, with video 1
					// preferred.
					if(hasShowVideoAD1 == false 
					   && VideoAD1IsLoaded() == true){

						ShowVideoAD1();

					}else if(hasShowVideoAD2 == false
							 && VideoAD2IsLoaded() == true){

						ShowVideoAD2();
					}

				}

			}


		}

	}

	/// <summary>
	/// Hides only the overlay and leaves the player objects as they were.
	/// </summary>
	public void HideVideoAD(){

		VideoADUI.SetActive(false);

	}

	/// <summary>
	/// Activates only video 1's player object. Its url was set earlier by VideoAD1IsLoaded or
	/// DownloadVideoAD1.
	/// </summary>
	public void ShowVideoAD1(){

		VideoAD1Player.gameObject.SetActive(true);
		VideoAD2Player.gameObject.SetActive(false);

		VideoADName.text = VideoAD1Name;

		VideoADStoreURL = DownloadURL + VideoAD1ID;

		VideoADUI.SetActive(true);

		hasShowVideoAD1 = true;

	}

	public void ShowVideoAD2(){

		VideoAD1Player.gameObject.SetActive(false);
		VideoAD2Player.gameObject.SetActive(true);

		VideoADName.text = VideoAD2Name;

		VideoADStoreURL = DownloadURL + VideoAD2ID;

		VideoADUI.SetActive(true);

		hasShowVideoAD2 = true;

	}

	/// <summary>
	/// Cache folder for both images and videos. Each Request method creates it when it is missing.
	/// </summary>
	public string path
	{
		get{ 

			return Application.persistentDataPath + "/ImageCache/"; 

		}
	}


	/// <summary>
	/// Needs RequestAD1Images to have set the cache paths first. Until then the paths are null and
	/// File.Exists returns false. Each successful call starts both texture loads again.
	/// </summary>
	public bool AD1IsLoaded(){

		if(File.Exists(AD1ImageCachedPathURL)
		    && File.Exists(AD1IconCachedPathURL)){

			StartCoroutine (LoadAD1Image());

			StartCoroutine (LoadAD1Icon());

			return true;

		}else{

			return false;

		}

	}


	public bool AD2IsLoaded(){

		if(File.Exists(AD2ImageCachedPathURL)
			&& File.Exists(AD2IconCachedPathURL)){

			StartCoroutine (LoadAD2Image());

			StartCoroutine (LoadAD2Icon());

			return true;

		}else{

			return false;

		}

	}


	/// <summary>
	/// Besides reporting, points the player at the cached file, so playback needs this call or a
	/// finished download.
	/// </summary>
	public bool VideoAD1IsLoaded(){

		if(File.Exists(VideoAD1CachedPathURL)){
			
			VideoAD1Player.url = VideoAD1CachedPathURL;
			
			return true;
			
		}else{
			
			return false;
			
		}

	}

	public bool VideoAD2IsLoaded(){

		if(File.Exists(VideoAD2CachedPathURL)){
			
			VideoAD2Player.url = VideoAD2CachedPathURL;
			
			return true;

		}else{

			return false;

		}

	}


	/// <summary>
	/// The cache name is the URL string's hash plus ".PNG", so a URL with the same hash finds the
	/// existing file and skips the download. The stored paths and FileInfo objects are read later
	/// by the download and load coroutines.
	/// </summary>
	public void RequestAD1Images(){
		
		if(!Directory.Exists(path)){
			Directory.CreateDirectory(path);
		}

        //图片
        AD1ImageCachedPathURL = path + AD1ImageURL.GetHashCode() + ".PNG";

		AD1ImageFile = new FileInfo(AD1ImageCachedPathURL);

        //图片logo
        AD1IconCachedPathURL = path + AD1IconURL.GetHashCode() + ".PNG";

		AD1IconFile = new FileInfo(AD1IconCachedPathURL);

        if (!File.Exists(AD1ImageCachedPathURL)){

			StartCoroutine (DownloadAD1Image());

		}

		if(!File.Exists(AD1IconCachedPathURL)){

			StartCoroutine (DownloadAD1Icon());

		}

	}

	public void RequestAD2Images(){
		
		if(!Directory.Exists(path)){
			Directory.CreateDirectory(path);
		}

		AD2ImageCachedPathURL = path + AD2ImageURL.GetHashCode() + ".PNG";
		
		AD2ImageFile = new FileInfo(AD2ImageCachedPathURL);

		AD2IconCachedPathURL = path + AD2IconURL.GetHashCode() + ".PNG";
		
		AD2IconFile = new FileInfo(AD2IconCachedPathURL);

		if(!File.Exists(AD2ImageCachedPathURL)){
			
			StartCoroutine (DownloadAD2Image());
			
		}
		
		if(!File.Exists(AD2IconCachedPathURL)){
			
			StartCoroutine (DownloadAD2Icon());
			
		}
		
	}


	/// <summary>
	/// Caches the video the same way with ".mp4" and passes the URL to the coroutine.
	/// </summary>
	public void RequestVideoAD1(){

		if(!Directory.Exists(path)){
			Directory.CreateDirectory(path);
		}

		VideoAD1CachedPathURL = path + VideoAD1URL.GetHashCode() + ".mp4";

		VideoAD1File = new FileInfo(VideoAD1CachedPathURL);
		
		if(!File.Exists(VideoAD1CachedPathURL)){

			StartCoroutine(DownloadVideoAD1(VideoAD1URL));

		}

	}

	public void RequestVideoAD2(){
		
		if(!Directory.Exists(path)){
			Directory.CreateDirectory(path);
		}

		VideoAD2CachedPathURL = path + VideoAD2URL.GetHashCode() + ".mp4";
		
		VideoAD2File = new FileInfo(VideoAD2CachedPathURL);

		if(!File.Exists(VideoAD2CachedPathURL)){

			StartCoroutine(DownloadVideoAD2(VideoAD2URL));

		}

	}

	/// <summary>
	/// On success, re-encodes the received texture as PNG before writing, so the cached file is PNG
	/// whatever format was served. On failure no file is written, so a later RequestAD1Images tries
	/// again.
	/// </summary>
	IEnumerator DownloadAD1Image(){
		
		Debug.Log ("AD1Image: " + AD1ImageURL);

		WWW www = new WWW(AD1ImageURL);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;

			byte[] bytes = texture.EncodeToPNG ();

			CreateFile(AD1ImageFile, bytes);

		}
		
	}

	IEnumerator DownloadAD1Icon(){
		
		Debug.Log ("AD1Icon: " + AD1IconURL);

		WWW www = new WWW(AD1IconURL);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;

			byte[] bytes = texture.EncodeToPNG ();

			CreateFile(AD1IconFile, bytes);

		}

	}


	/// <summary>
	/// Reads the cached file back through a file URL and assigns it to the RawImage. On error the
	/// previous texture stays.
	/// </summary>
	IEnumerator LoadAD1Image(){
		
		var filePath = "file:///" + AD1ImageCachedPathURL;
		
		Debug.Log("getting local image:" + filePath);
		
		var www = new WWW(filePath);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;
			
			AD1Image.texture = texture;
			
		}
		
	}
	
	IEnumerator LoadAD1Icon(){
		
		var filePath = "file:///" + AD1IconCachedPathURL;
		
		Debug.Log("getting local image:" + filePath);
		
		var www = new WWW(filePath);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;
			
			AD1Icon.texture = texture;
			
		}
		
	}


	/// <summary>
	/// Same as DownloadAD1Image for the second ad, without the log line.
	/// </summary>
	IEnumerator DownloadAD2Image(){

		WWW www = new WWW(AD2ImageURL);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;
			
			byte[] bytes = texture.EncodeToPNG ();
			
			CreateFile(AD2ImageFile, bytes);
			
		}
		
	}
	
	IEnumerator DownloadAD2Icon(){

		WWW www = new WWW(AD2IconURL);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;
			
			byte[] bytes = texture.EncodeToPNG ();
			
			CreateFile(AD2IconFile, bytes);
			
		}
		
	}
	
	
	IEnumerator LoadAD2Image(){
		
		var filePath = "file:///" + AD2ImageCachedPathURL;
		
		Debug.Log("getting local image:" + filePath);
		
		var www = new WWW(filePath);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;
			
			AD2Image.texture = texture;
			
		}
		
	}
	
	IEnumerator LoadAD2Icon(){
		
		var filePath = "file:///" + AD2IconCachedPathURL;
		
		Debug.Log("getting local image:" + filePath);
		
		var www = new WWW(filePath);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			Texture2D texture = www.texture;
			
			AD2Icon.texture = texture;
			
		}
		
	}



	/// <summary>
	/// Writes the downloaded bytes unchanged, then sets the player url so the video can play
	/// without VideoAD1IsLoaded.
	/// </summary>
	IEnumerator DownloadVideoAD1(string url){
		
		WWW www = new WWW(url);

		yield return www;

		if(www != null && String.IsNullOrEmpty(www.error))
		{

			byte[] bytes = www.bytes;

			CreateFile(VideoAD1File, bytes);

			VideoAD1Player.url = VideoAD1CachedPathURL;

		}
		
	}
	
	IEnumerator DownloadVideoAD2(string url){
		
		WWW www = new WWW(url);
		
		yield return www;
		
		if(www != null && String.IsNullOrEmpty(www.error))
		{
			
			byte[] bytes = www.bytes;
			
			CreateFile(VideoAD2File, bytes);
			
			VideoAD2Player.url = VideoAD2CachedPathURL;

		}
		
	}
	
	/// <summary>
	/// FileInfo.Create creates the file or truncates an existing one. All bytes are written before
	/// the stream is closed.
	/// </summary>
	private void CreateFile(FileInfo fileInfo, byte[] bytes)
	{

		Stream sw = fileInfo.Create();

		sw.Write(bytes, 0, bytes.Length);

		sw.Close();

		sw.Dispose();
		
	}

}
