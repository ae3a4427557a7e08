using UnityEngine;

public class CharacterLocking : MonoBehaviour {

	// Which of player1, player2 and player3 the level scripts follow.
	public static int playerCounter = 1;
}
