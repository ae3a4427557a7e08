using UnityEngine;

public class FullScreenSkip : MonoBehaviour {

	// Use this for initialization
	void Start () {

		Vector2 ss = new Vector2 (0, 0);
	    int btnPosition = 	Random.Range (1,5);
		switch (btnPosition) {
			case 1:
				ss.x = Screen.width/7;
				ss.y = Screen.height/8;
			break;
			case 2:
				ss.x = Screen.width - Screen.width/6;
				ss.y = Screen.height/6;
				break;
			case 3:
			ss.x = Screen.width/7;
			ss.y = Screen.height - Screen.height/10;
				break;
			case 4:
				ss.x = Screen.width - Screen.width/6;
				ss.y = Screen.height - Screen.height/10;
				break;
		}
	         Rect r = guiTexture.pixelInset;
	 		 r.x = ss.x;
	         r.y = ss.y;
	     guiTexture.pixelInset = r;
		}
	
	
	// Update is called once per frame
	void Update () {
	


		
		}

	void OnMouseDown(){
		GameController.getInstance().FullAdsSkipped();
	
	}
	
}
