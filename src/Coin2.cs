/*
 * A static coin count shared game-wide, printed by Host.Status.
 */
using UnityEngine;

public class Coin2 : MonoBehaviour {

	public static int CoinCount;
}
