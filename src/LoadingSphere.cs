using UnityEngine;

public class LoadingSphere : MonoBehaviour {
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
		transform.Rotate (0, 2, 0, Space.World);
		if (Input.GetKeyDown (KeyCode.Escape)) {
			FullAdsController.getInstance().AdsSkipped();
		}
	}
}
