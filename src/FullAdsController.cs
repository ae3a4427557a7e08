/*
 * Fetches full-screen ads and drives showing them, as a single object that survives scene loads.
 * _state moves from EIdle to EFetching when FetchAds starts and to EReady once the image has
 * downloaded. Each failure, skip or click sets it back to EIdle. DisplayFullAds loads "AdsScene".
 * There FullScreenAdsRenderer waits for EReady and reads the image from www, while AdsImage and
 * LoadingSphere call back with skips and clicks. The object set through SetObserver is told of
 * each outcome. The static smAppId and the PlayerPrefs user-agent cache are shared with
 * BannerAdsController.
 */
using System;
using System.Collections;
using SimpleJSON;
using UnityEngine;

public class FullAdsController : MonoBehaviour {

	private const string adsMainUrl = "http://ads.example/AdsServletMain?";
	public enum State{ EIdle, EFetching, EReady };
	public bool ChinaEnabled = false;
	public bool SMAdsEnabled= false;
	/// <summary>
	/// Of these three ids, the code here reads only smAppIdAndroid, which Awake copies into
	/// smAppId.
	/// </summary>
	public int smAppIdiPhone = -1;
	public int smAppIdAndroid = -1;
	public int smAppIdWindow = -1;	
	private int platformId = 1;
	public static int smAppId = 0;
	private string fetchAdsUrl;
	private string userAgent;
	private static FullAdsController _instance;
	public State _state = State.EIdle;
	public string imageURL;
	public string clickURL;
	/// <summary>
	/// After EReady this holds the downloaded ad image, which FullScreenAdsRenderer reads. Any new
	/// fetch disposes it and replaces it.
	/// </summary>
	public WWW www = null;
	/// <summary>
	/// Static, and set true once AdsScene has been loaded. While it is true, DisplayFullAds does
	/// not load the scene again.
	/// </summary>
	public static bool islevelloaded = false;
						
	private int levelToLoad;
	private string levelToLoadStr = null;
	private FullAdsInterface Observer = null;
	/// <summary>
	/// Falls back to searching the scene when called before any Awake has run, and returns null if
	/// no controller exists.
	/// </summary>
	public static FullAdsController getInstance() {
		if (_instance == null ){
			
			_instance = FindObjectOfType(typeof(FullAdsController)) as FullAdsController;
			
		}
		
		return _instance;
	}
	
	void Awake () {
		// The object persists across scene loads, and Awake claims the singleton even if a search
		// already found another instance.
		DontDestroyOnLoad (gameObject);
		_instance = this;
		userAgent = GetSMUserAgent();		
		if(userAgent == null || userAgent == "none" || userAgent.Length <=0 ){
			UnityAndroidWrapper.RequestUserAgent ();			
		}
		platformId = 2;
		smAppId = smAppIdAndroid;		
	}

	void Start(){
		_state = State.EIdle;
		// AdsType=FullAds separates this request from the banner request, which is otherwise built
		// the same way.
		fetchAdsUrl = adsMainUrl+"SMAppID="+smAppId.ToString()+"&PlatformID="+platformId+"&SMversion=5&DeviceID="+SystemInfo.deviceUniqueIdentifier+"&SMversion=5&AdsType=FullAds";
		
		if(userAgent!=null && userAgent!="none" && userAgent.Length>0){
			fetchAdsUrl += "&UserAgentSM=" + userAgent;
		}
		
	}
	void Update(){

	}
	
	public IEnumerator FetchAds(){
		// When ads are disabled the state stays as it was and the observer is not notified.
		if(!SMAdsEnabled)
		{
			yield break;
		}
		if(userAgent==null || userAgent=="none" || userAgent.Length<=0){
			userAgent = UnityAndroidWrapper.GetUserAgent ();			
			if(Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsEditor ||Application.platform==RuntimePlatform.WindowsPlayer){
				if(userAgent=="none" || userAgent == null){
					userAgent = "Mozilla/5.0 (Linux; U; Android 4.1.2; en-gb; GT-I8262 Build/JZO54K) AppleWebKit/534.30 (KHTML, like Gecko) Version/4.0 Mobile Safari/534.30";
					userAgent = WWW.EscapeURL (userAgent);
					fetchAdsUrl += "&UserAgentSM=" + userAgent;
				}
			}
			if(userAgent!=null && userAgent!="none" && userAgent.Length>0){
				userAgent = WWW.EscapeURL(userAgent);
				fetchAdsUrl += "&UserAgentSM=" + userAgent;
				SaveSMUserAgent(userAgent);
			}
		}
		// EFetching is set before the first yield, so repeat calls to RequestFullAds or
		// RequestAndDisplayFullAds are ignored while this runs.
		_state = State.EFetching;
		imageURL = null;
		clickURL = null ;		
		if (www != null) {
			www.Dispose ();
			www = null ;
		}
		string fetchAdsUrlWithTS = fetchAdsUrl + "&TS=" + DateTime.Now.Ticks ;
		
		if(GoogleAnalytics.instance)
		{
			GoogleAnalytics.instance.LogScreen("fetching full Ads");
		}
		www = new WWW(fetchAdsUrlWithTS);
		yield return www;
		
		// Every failure path below does the same thing: it returns to EIdle and reports -1 to the
		// observer.
		if(www.error !=null && www.error.Length >0)
		{
			_state = State.EIdle;
			
			if (Observer != null)
			{
				Observer.FullAdsErrorReceived(-1);
			}
			
			yield break;
		}
		if(www.text==null || www.text.Length <=0 )
		{
			_state = State.EIdle;
			
			if (Observer != null)
			{
				Observer.FullAdsErrorReceived(-1);
			}
			yield break;
		}
		JSONNode N =JSON.Parse( www.text);
		
		if(N == null)
		{
			_state = State.EIdle;
			
			if (Observer != null)
			{
				Observer.FullAdsErrorReceived(-1);
			}
			yield break;
		}	
		string adsStatus = N["ResconseStatus"];
		if(adsStatus != "OK")
		{
			_state = State.EIdle;
			
			if (Observer != null)
			{
				Observer.FullAdsErrorReceived(-1);
			}
			yield break;
		}
		else
		{
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("received full Ads");
			}
				
			imageURL = N["AdsImage"];			
			clickURL = N["ClickURL"];
			
			
			// Beacons are requested in sequence, and only the last request is disposed before the
			// image download.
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
			// The image response stays in www so that FullScreenAdsRenderer can read its texture
			// or bytes.
			www = new WWW(imageURL);
			yield return www;
			
			if(www.error !=null && www.error.Length >0)
			{
				_state = State.EIdle;
				
				if (Observer != null)
				{
					Observer.FullAdsErrorReceived(-1);
				}
				yield break;
			}
			// EReady needs only an image download without an error. Its content is not checked
			// here.
			_state = State.EReady;
			
			if (Observer != null)
			{
				Observer.FullAdsReceived ();
			}
			
		}
		
	}
	/// <summary>
	/// Calls made while fetching are ignored. From EReady a new fetch starts and replaces the ad
	/// that was ready.
	/// </summary>
	public void RequestFullAds()
	{
		if (_state == State.EFetching || !SMAdsEnabled)
			return;
		StartCoroutine (FetchAds());
	}
	
	/// <summary>
	/// Acts only when the state is not EIdle, so AdsScene can open while the fetch is still
	/// running, and the renderer waits there for EReady. From SplashMenu the scene replaces the
	/// current one. Otherwise it is added on top of it.
	/// </summary>
	public void DisplayFullAds (int nextLevelIndex)
	{
		if (_state != State.EIdle)
		{
			levelToLoadStr = null;
			if (!islevelloaded)
			{
			
				Menu.levelfailed = false;
				Menu.isExit = false;
				if(Application.loadedLevelName== "SplashMenu")
				{
					Application.LoadLevel("AdsScene");
				}
				else
				{
					Application.LoadLevelAdditive("AdsScene");
				}
				Menu.DontShowMenu = true;
				islevelloaded = true;
				
			}

		}
	}
	
	/// <summary>
	/// StartCoroutine runs FetchAds up to its first yield at once. From EIdle with ads enabled, the
	/// state is therefore already EFetching when DisplayFullAds checks it, and the scene opens.
	/// With ads disabled it stays EIdle and nothing is shown.
	/// </summary>
	public void RequestAndDisplayFullAds (int nextLevelIndex)
	{
		levelToLoadStr = null;
		if (_state == State.EFetching)return;
		RequestFullAds ();
		DisplayFullAds (nextLevelIndex);
	}
	
	 public void RequestAndDisplayFullAds (string nextLevelName)
	{
		levelToLoad = -1;
		if (_state == State.EFetching)return;
		RequestFullAds ();
		DisplayFullAds (nextLevelName);
	}
	
	/// <summary>
	/// Delegates to the index overload with -1.
	/// </summary>
	public void DisplayFullAds(string nextLevelName)
	{ 
		DisplayFullAds(-1);
		levelToLoad = -1;
	}

	 
	public void SetObserver(FullAdsInterface notifier) 	{
		Observer = notifier;
	}
	
	/// <summary>
	/// Called on a skip tap, on Escape in the loading scene, or when a GIF fails to load.
	/// </summary>
	public void AdsSkipped ()
	{
		
		_state = State.EIdle;
		if (Observer != null)
		{
			Observer.FullAdsSkipped ();
		}
	}
	
	/// <summary>
	/// Opens the click link only if a fetch stored one, and notifies the observer either way.
	/// </summary>
	public void FullAdsClicked()
	{
		
		_state = State.EIdle;
		if(clickURL!=null)
		{			
			UnityAndroidWrapper.OpenLinkInWebView(clickURL);
			if(GoogleAnalytics.instance)
			{
				GoogleAnalytics.instance.LogScreen("clicked full Ads");
			}
		}
		if (Observer != null)
		{
			Observer.FullAdsClicked ();
		}
	}
	
	private void SaveSMUserAgent(string userAgent){
		PlayerPrefs.SetString("SMUserAgent", userAgent);	
	}
	private string GetSMUserAgent(){
		return PlayerPrefs.GetString("SMUserAgent");	
	}
}
