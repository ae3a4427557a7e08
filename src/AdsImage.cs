/*
 * Reports taps on a full-screen ad to FullAdsController. A touch that has just begun on skipButton
 * counts as a skip, a touch elsewhere on this object's own texture counts as a click, and a mouse
 * press on the object also counts as a click.
 */
using UnityEngine;

public class AdsImage : MonoBehaviour {
	
	public GUITexture skipButton;
	
	// Use this for initialization
	void Start () {
	
	}
	 void Update () {
	
	if(Input.touchCount > 0 && Input.touches[0].phase == TouchPhase.Began)
        {		
		// The skip button is tested first, so a touch inside both textures counts as a skip and
		// not a click.
		if ( skipButton != null && skipButton.HitTest ( Input.touches[0].position ))
         {
			Debug.Log("skipped it");
			FullAdsController.getInstance().AdsSkipped();
			}
		else if (guiTexture.HitTest ( Input.touches[0].position ))
		{
			FullAdsController.getInstance().FullAdsClicked ();
			Debug.Log("clicked it");
		
		}
	}
	}
	void OnMouseDown(){
		FullAdsController.getInstance().FullAdsClicked ();
		Debug.Log ("clicked On MouseDown "+gameObject.name);
	}
}
