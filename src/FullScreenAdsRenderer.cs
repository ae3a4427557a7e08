/*
 * Shows the full-screen ad inside AdsScene. Each frame it waits until FullAdsController reaches
 * EReady, then displays the downloaded image once. An image wider than 50 pixels goes on the
 * renderer or GUITexture, and anything else is decoded as a GIF through _gifComponent.
 */
using UnityEngine;
using System.IO;

	public class FullScreenAdsRenderer : MonoBehaviour {
		bool adsDisplayed = false;
		// Use this for initialization
		void Start () {
		adsDisplayed = false ;
		}
		
		bool isGif = false;
	public zneGifComponent _gifComponent;
		// Update is called once per frame
		void Update () {
		

		// The first frame after a GIF clip appears, a clip error is reported as a skip, which
		// returns the controller to EIdle.
		if(_gifComponent._clip != null && isGif)
		{
			if (_gifComponent._clip.HasError())
			{
				FullAdsController.getInstance().AdsSkipped ();
			}
			
			isGif = false;
		}
		
		// adsDisplayed makes the ad load only once per instance.
		if (!adsDisplayed && FullAdsController.getInstance()._state == FullAdsController.State.EReady) {
			adsDisplayed = true;
			Texture2D adsTexture = FullAdsController.getInstance().www.texture;
			if (adsTexture.width > 50)
			{
				if(gameObject.renderer!=null){
					gameObject.renderer.enabled=true;
				}
				isGif = false ;
				GetComponent<zneGifAnimation> ().enabled = false;
				
				if(gameObject.renderer!=null)
				{
					gameObject.renderer.enabled = true;
					gameObject.renderer.material.mainTexture = adsTexture ;
				}
				else if(gameObject.guiTexture!=null)
				{
					gameObject.guiTexture.texture = adsTexture;
				}
					
			}
			else
			{
				if(_gifComponent != null)
				{
					GetComponent<zneGifAnimation> ().enabled = true;
					isGif = true;
					MemoryStream stream = new MemoryStream(FullAdsController.getInstance().www.bytes);
					_gifComponent.LoadGifClipByStream(stream);
					_gifComponent.Play();
				}
			}
		}
		}
		void OnApplicationPause(bool pauseStatus) {
		
	}
}
