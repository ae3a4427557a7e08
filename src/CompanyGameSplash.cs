using UnityEngine;

public class CompanyGameSplash : MonoBehaviour {

	// 1 while the sound is on.
	public static int SoundValue = 1;
}
