/*
 * Fetches, shows and periodically refreshes a banner ad. Start builds the request URL from the app
 * id that FullAdsController keeps in smAppId, the device id and any cached user agent. FetchAds
 * queries that URL, requests every beacon URL in turn, and then downloads the image and shows it
 * either as a plain texture or as a GIF through _gifComponent. Each frame, Update handles taps by
 * opening clickURL and notifying the static _observer, refetches every refreshTime seconds and
 * hides the ad every displayTime seconds. The escaped user agent is cached in PlayerPrefs under
 * the same key FullAdsController uses.
 */
using System;
using System.Collections;
using SimpleJSON;
using UnityEngine;

public class BannerAdsController : MonoBehaviour {

	private const string adsMainUrl = "http://ads.example/AdsServletMain?";
	/// <summary>
	/// Static, so every banner instance shares one observer, and setObserver can assign it before
	/// any banner exists.
	/// </summary>
	public static BannerAdsInterface _observer = null;
	public zneGifComponent _gifComponent;
	/// <summary>
	/// Both timers are in seconds. With the defaults, an ad is hidden 45 s after the timer starts,
	/// and a new fetch starts at 60 s.
	/// </summary>
	public int refreshTime = 60;
	public int displayTime = 45;
	private int platformId = 1;
	private string userAgent;
	private float _timer = 0;
	private float _displayTimer=0;
	private bool _isAdsDisplaying=false;
	private bool isGif = true;
	private string fetchAdsUrl;
	string imageURL;
	string clickURL ;
	WWW www ;

	// Use this for initialization
	void Awake () {
		
		userAgent = GetSMUserAgent();		
		// With no cached agent, the Android wrapper is asked to start obtaining one so that
		// FetchAds can read it later through GetUserAgent.
		if(userAgent == null || userAgent == "none" || userAgent.Length <=0 ){
			UnityAndroidWrapper.RequestUserAgent ();			
		}
		// use this for android platform
		platformId = 2;
	}
	
	void Start () {		
		
		// smAppId is the static value that FullAdsController.Awake copies from smAppIdAndroid, and
		// it is still 0 if that Awake has not run.
		fetchAdsUrl = adsMainUrl+"SMAppID="+FullAdsController.smAppId.ToString()+"&PlatformID="+platformId+"&SMversion=5&DeviceID="+SystemInfo.deviceUniqueIdentifier+"&SMversion=5";
		
		// A cached agent was saved already escaped by FetchAds, so it is appended without escaping
		// it again.
		if(userAgent!=null && userAgent!="none" && userAgent.Length>0){
			fetchAdsUrl += "&UserAgentSM=" + userAgent;
		}
		
		if(FullAdsController.getInstance().SMAdsEnabled){
			StartCoroutine (FetchAds());		
		}
	}
	// Update is called once per frame
	
	void Update () {
		
		if(Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
        {

           // This is checked only when a touch has just begun, and a held right mouse button then
           // also counts as a hit.
           if (guiTexture.HitTest ( Input.touches[0].position ) || (Input.GetMouseButton(1))) 
			{
				// FetchAds clears clickURL at its start, so taps are ignored while a fetch is
				// running or after a failed fetch.
				if (clickURL != null)
				{
					// The banner counts as visible if its GUITexture holds a texture or its
					// renderer is enabled, and only then is the link opened. The ad is hidden in
					// either case.
					if ( (gameObject.guiTexture!=null && gameObject.guiTexture.texture != null) || (gameObject.renderer!=null && gameObject.renderer.enabled))
					{
				
						if (_observer != null)
						{
							_observer.BannerAdsClicked();
						}
						UnityAndroidWrapper.OpenLinkInWebView(clickURL);
						if(GoogleAnalytics.instance)
						{
							GoogleAnalytics.instance.LogScreen("Clicked Banner Ads");
						}
						Menu.PlayerStop=true;
				   	}
					hideAds();
		  	   }

		   		
			}
	  } 		
		// Taps are handled above even while ads are disabled, but the refresh and hide timers only
		// advance while they are enabled.
		if (!FullAdsController.getInstance().SMAdsEnabled)
				return;
		
		_timer += Time.deltaTime;
				
		if (_timer >= refreshTime)
			{
				// Subtracting rather than zeroing keeps the overshoot. For example, 60.02 s
				// becomes 0.02 s, so the refreshes do not drift.
				_timer = _timer - refreshTime;
				
				StartCoroutine(FetchAds());		
				
			}				
				
			_displayTimer += Time.deltaTime;
			
			if(_displayTimer >= displayTime){
				_displayTimer = _displayTimer - displayTime;
				
				hideAds();
				}
				
		// When a GIF clip has finished loading, the display timer restarts so the animation gets
		// the full displayTime. Clearing isGif makes this happen once per load.
		if(_gifComponent._clip != null && isGif)
		{
			isGif = false;
			_isAdsDisplaying = true;
			_displayTimer = 0.0f;
		}
		
	}
	
	public IEnumerator FetchAds(){
		// The user agent is resolved lazily on the first fetch if Awake had none cached.
		if(userAgent==null || userAgent=="none" || userAgent.Length<=0){
			userAgent = UnityAndroidWrapper.GetUserAgent ();			
			
			if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer){
				if(userAgent==null || userAgent=="none" || userAgent.Length<=0){
					userAgent = "Mozilla/5.0 (Linux; U; Android 4.1.2; en-gb; GT-I8262 Build/JZO54K) AppleWebKit/534.30 (KHTML, like Gecko) Version/4.0 Mobile Safari/534.30";						
					userAgent = WWW.EscapeURL (userAgent);
					fetchAdsUrl += "&UserAgentSM=" + userAgent;
				}			
			}
			if(userAgent!=null && userAgent != "none" && userAgent.Length>0)
			
			{
				userAgent = WWW.EscapeURL(userAgent);
				// Caching the escaped agent lets later Awake calls skip the wrapper request.
				SaveSMUserAgent(userAgent);
				fetchAdsUrl += "&UserAgentSM=" + userAgent;
			Debug.Log ("useragent is : "+userAgent);
			}
		}		
		// Clearing both URLs first makes Update ignore taps until this fetch succeeds.
		imageURL = null;
		clickURL = null ;		
		// GIF animation is switched back on here, and the static-image branch below turns it off
		// again.
		GetComponent<zneGifAnimation> ().enabled = true;
		if (www != null) {
			www.Dispose ();
			www = null ;
		}
		
		// The tick timestamp gives each request a distinct URL, so no cached response is reused.
		string fetchAdsUrlWithTS = fetchAdsUrl + "&TS=" + DateTime.Now.Ticks ;
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("fetching Banner Ads");
		}
		www  = new WWW(fetchAdsUrlWithTS);
		yield return www;
		// Failures end the fetch silently and leave whatever is on screen. The next attempt comes
		// after refreshTime.
		if(www.error != null && www.error.Length >0)
		{
			Debug.Log (www.error);
			yield break;
		}
		if(www.text == null || www.text.Length<=0)
		{
			yield break;
		}
		 JSONNode N =JSON.Parse( www.text);
		
		if(N == null)
		{
			yield break;
		}
		
		// The response must carry ResconseStatus equal to "OK", plus the fields AdsImage, ClickURL
		// and an optional array named beacons.
		string adsStatus = N["ResconseStatus"];
		if(adsStatus != "OK")
		{
				yield break;
		}			
		else
		{		
			imageURL = N["AdsImage"];			
			clickURL = N["ClickURL"];
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("recieved Banner Ads");
			}
			// Beacons are requested one after another, and their responses are ignored. The
			// previous request is disposed before each new one.
			JSONArray beaconArray = N["beacons"].AsArray;
			if (beaconArray != null && beaconArray.Count > 0)
			{
				int counter = 0;
				while (counter < beaconArray.Count)
				{
					if (www != null)
					{
						www.Dispose ();
						www = null;
				 	}
					www = new WWW (beaconArray[counter]);
					yield return www;

					counter++;
				}
			}
			if (www != null)
			{
				www.Dispose ();
				www = null;
			}

			www = new WWW(imageURL);
			yield return www;
 			
			
			
			Texture2D imageToBeRendered=www.texture;
			if(imageToBeRendered.width>50)
			{
				if(gameObject.renderer!=null){
					gameObject.renderer.enabled=true;
					}
				isGif=false;
				GetComponent<zneGifAnimation>().enabled = false ;
				if(gameObject.renderer!=null)
				{
					gameObject.renderer.enabled = true;
					gameObject.renderer.material.mainTexture = imageToBeRendered;
				}
				else if (gameObject.guiTexture != null)
				{
						gameObject.guiTexture.texture = imageToBeRendered;
				}

			}
			else
			{
							
				isGif = true;
				// The GIF decoder reads the raw downloaded bytes through an in-memory stream.
				System.IO.MemoryStream stream = new System.IO.MemoryStream(www.bytes);
				if(gameObject.renderer != null)
				{
					gameObject.renderer.enabled=true;
				}
				_gifComponent.Play();
				_gifComponent.LoadGifClipByStream(stream);
			}
			
	}
}
	/// <summary>
	/// For a GUITexture, this pauses the GIF and removes its texture. Otherwise it disables the
	/// renderer. isGif is left unchanged.
	/// </summary>
	private void hideAds (){
		_isAdsDisplaying = false;
		if(gameObject.guiTexture != null && gameObject.guiTexture.texture != null)
		{
			_gifComponent.Pause();
			gameObject.guiTexture.texture = null;
		}
		else if (gameObject.renderer !=null && gameObject.renderer.enabled)
		{
			gameObject.renderer.enabled = false;
		}
	

	}
	void OnApplicationPause(bool pauseStatus) {
		
	}

	void OnApplicationFocus(bool focusStatus) {
		
	}
	
	/// <summary>
	/// Uses the same PlayerPrefs key as FullAdsController, so whichever component resolves the
	/// agent first shares it with the other.
	/// </summary>
	private void SaveSMUserAgent(string userAgent){
		PlayerPrefs.SetString("SMUserAgent", userAgent);	
	}
	private string GetSMUserAgent(){
		return PlayerPrefs.GetString("SMUserAgent");	
	}
	
	public static void setObserver(BannerAdsInterface aObserver) {
		_observer = aObserver;
	}
}
