/*
 * Moves the skip button to one of four random screen corners and forwards mouse presses on it to
 * GameController.
 */
using UnityEngine;

public class FullScreenSkip : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Vector2 screenPoint = new Vector2 (0, 0);
	    // The integer overload of Random.Range excludes its maximum, so this gives 1 to 4. For a
	    // 1920×1080 screen, case 2 puts the inset at x = 1920 − 320 = 1600 and y = 180.
	    int btnPosition = 	Random.Range (1,5);
		switch (btnPosition) {
			case 1:
				screenPoint.x = Screen.width/7;
				screenPoint.y = Screen.height/8;
			break;
			case 2:
				screenPoint.x = Screen.width - Screen.width/6;
				screenPoint.y = Screen.height/6;
				break;
			case 3:
			screenPoint.x = Screen.width/7;
			screenPoint.y = Screen.height - Screen.height/10;
				break;
			case 4:
				screenPoint.x = Screen.width - Screen.width/6;
				screenPoint.y = Screen.height - Screen.height/10;
				break;
		}
	         Rect r = guiTexture.pixelInset;
	 		 r.x = screenPoint.x;
	         r.y = screenPoint.y;
	     guiTexture.pixelInset = r;
		}
	
	
	// Update is called once per frame
	void Update () {
	


		
		}

	void OnMouseDown(){
		GameController.getInstance().FullAdsSkipped();
	
	}
	
}
