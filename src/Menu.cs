/*
 * Holds game-wide static flags and the health bar width; Host.Status lists each of these bools
 * that is true.
 */
using UnityEngine;

public class Menu : MonoBehaviour {

	public static bool PlayerStop;
	public static bool DontShowMenu;
	public static bool levelfailed;
	public static bool isExit;
	public static bool ShowBox1;
	public static bool ShowBox2;
	public static bool isLeaderBoardClicked;
	public static bool isPlay;
	public static bool GetOriginalPosition;
	public static float HealthBarWidth = 250f;
}
