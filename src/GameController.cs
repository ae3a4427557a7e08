/*
 * Acts as the observer of both ad controllers: Start registers it and asks for a full ad, Update
 * shows that ad while a level stays failed, and the callbacks close the ad scene and, after a skip
 * or a click, request the next ad.
 */
using UnityEngine;

public class GameController : MonoBehaviour, FullAdsInterface, BannerAdsInterface {

	private static GameController _instance;

	public static GameController getInstance() {
		if (_instance == null) {
			_instance = FindObjectOfType(typeof(GameController)) as GameController;
		}
		return _instance;
	}

	void Start () {
		FullAdsController.getInstance().SetObserver(this);
		BannerAdsController.setObserver(this);
		FullAdsController.getInstance().RequestFullAds();
	}

	// The full ad takes the place of the level-failed box.
	void Update () {
		if (Menu.levelfailed) {
			// Called on every frame while Menu.levelfailed stays true, with the current level's
			// name.
			FullAdsController.getInstance().DisplayFullAds(Application.loadedLevelName);
		}
	}

	void CloseFullAds () {
		// Destroying the AdsScene root removes the full ad, its skip button and its loading sphere
		// together.
		Destroy(GameObject.Find("AdsScene"));
		FullAdsController.islevelloaded = false;
		Menu.DontShowMenu = false;
	}

	public void FullAdsReceived () {
		Debug.Log("GameController FullAdsReceived");
	}

	public void FullAdsErrorReceived (int Error) {
		Debug.Log("GameController FullAdsErrorReceived " + Error);
		// An error closes the ad scene only when islevelloaded is set, and no new ad is requested
		// here.
		if (FullAdsController.islevelloaded) {
			CloseFullAds();
		}
	}

	public void FullAdsSkipped () {
		Debug.Log("GameController FullAdsSkipped");
		CloseFullAds();
		FullAdsController.getInstance().RequestFullAds();
	}

	public void FullAdsClicked () {
		Debug.Log("GameController FullAdsClicked");
		CloseFullAds();
		FullAdsController.getInstance().RequestFullAds();
	}

	public void BannerAdsReceived () {
		Debug.Log("GameController BannerAdsReceived");
	}

	public void BannerAdsClicked () {
		Debug.Log("GameController BannerAdsClicked");
	}
}
