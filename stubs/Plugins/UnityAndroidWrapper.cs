// Stand-in for the UnityAndroidWrapper plug-in (Android device bridge): there is no device here.
using UnityEngine;

public class UnityAndroidWrapper {

	public static void RequestUserAgent () {
	}

	public static string GetUserAgent () {
		return "none";
	}

	public static void OpenLinkInWebView (string url) {
		Debug.Log ("OpenLinkInWebView " + url);
	}
}
