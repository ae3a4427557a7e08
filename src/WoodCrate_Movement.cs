/*
 * Moves a crate to a point ahead of the selected player once the player has passed it by at least
 * eight units. Each frame it picks one of three lanes at random, and in that passed state also one
 * of three rotations. The height it uses depends on WoodenBridge_Movement.WoodCrateOnBridge and on
 * whether the crate lies on its side.
 */
using UnityEngine;

public class WoodCrate_Movement : MonoBehaviour {
	public GameObject player1 = null, player2 = null, player3 = null;
	private GameObject player;

	void Start() {
		// playerCounter must be 1, 2 or 3; otherwise player is never assigned.
		if (CharacterLocking.playerCounter == 1)
			player = player1;
		else if (CharacterLocking.playerCounter == 2)
			player = player2;
		else if (CharacterLocking.playerCounter == 3)
			player = player3;
	}

	void Update() {
		// The integer Random.Range excludes its upper bound, so the choice is 1, 2 or 3.
		int spawnChoice = Random.Range (1, 4);
		float spawnPoint = 0f;

		switch (spawnChoice) {
		case 1:
			if (player.transform.position.z - transform.position.z >= 8f) {
				transform.rotation = Quaternion.Euler (0f, 180f, 0f);
			}
			spawnPoint = -2.857801f;
			break;
		
		case 2:
			if (player.transform.position.z - transform.position.z >= 8f) {
				transform.rotation = Quaternion.Euler (0f, 180f, -90f);
			}
			spawnPoint = 0.4006412f;
			break;
		
		case 3:
			if (player.transform.position.z - transform.position.z >= 8f) {
				transform.rotation = Quaternion.Euler (0f, 270f, -90f);
			}
			spawnPoint = 3.415504f;
			break;
		}

		// Gives 145 to 161 inclusive, the distance ahead of the player where the crate lands.
		int distPlayer = Random.Range (145, 162);

		if (player.transform.position.z - transform.position.z >= 8f) {
			if (WoodenBridge_Movement.WoodCrateOnBridge) {
				// Euler angles read a z of -90 as 270, so cases 2 and 3, whose rotation was set
				// earlier this frame, take the raised height.
				if (Mathf.Approximately (transform.eulerAngles.z, 270f))
					transform.position = new Vector3 (spawnPoint, 141.4f, player.transform.position.z + distPlayer);
				else
					transform.position = new Vector3 (spawnPoint, 140f, player.transform.position.z + distPlayer);
			} else {
				if (Mathf.Approximately (transform.eulerAngles.z, 270f))
					transform.position = new Vector3 (spawnPoint, 139.2252f, player.transform.position.z + distPlayer);
				else
					transform.position = new Vector3 (spawnPoint, 137.9067f, player.transform.position.z + distPlayer);
			}
		}
	}
}
