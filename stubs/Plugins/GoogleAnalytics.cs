// Stand-in for the GoogleAnalytics plug-in (analytics service): the screens it is told of go to the log.
using UnityEngine;

public class GoogleAnalytics : MonoBehaviour {

	public static GoogleAnalytics instance;

	void Awake () {
		instance = this;
	}

	public void LogScreen (string title) {
		Debug.Log ("GoogleAnalytics LogScreen " + title);
	}
}
