/*
 * Jumps a bridge forward along z to fixed spots as the player passes set milestones, with separate
 * positions for the day and night scenes. It also raises and clears two static flags that other
 * scripts read; WoodCrate_Movement uses WoodCrateOnBridge to pick a crate height. A flag is raised
 * when the bridge is within a set distance ahead of the player and cleared once the player has
 * gone past it by a margin.
 */
using UnityEngine;

public class WoodenBridge_Movement : MonoBehaviour {
	public GameObject player1 = null, player2 = null, player3 = null;
	private GameObject player;
	/// <summary>
	/// Static, so shared by every instance and kept across scene loads.
	/// </summary>
	public static bool CartOnBridge = false, WoodCrateOnBridge = false;

	void Start() {
		// playerCounter must be 1, 2 or 3; otherwise player stays unassigned.
		if (CharacterLocking.playerCounter == 1)
			player = player1;
		else if (CharacterLocking.playerCounter == 2)
			player = player2;
		else if (CharacterLocking.playerCounter == 3)
			player = player3;
	}

	void Update() {
		if (Application.loadedLevelName == "Day_Scene") {
			// The checks run in ascending order without else, so the last milestone reached wins;
			// at z 4000 the first two both match and the bridge ends at 4731.1.
			if (player.transform.position.z >= 800f)
				transform.position = new Vector3 (-0.8742428f, 139.4004f, 2050f);

			if (player.transform.position.z >= 3900f)
				transform.position = new Vector3 (-0.8742428f, 139.4004f, 4731.1f);

			if (player.transform.position.z >= 5000f)
				transform.position = new Vector3 (-0.8742428f, 139.4004f, 5397f);

			if (player.transform.position.z >= 6400f)
				transform.position = new Vector3 (-0.8742428f, 139.4004f, 7072f);

			if (player.transform.position.z >= 7400f)
				transform.position = new Vector3 (-0.8742428f, 139.4004f, 8451f);

			if (player.transform.position.z >= 8710f)
				transform.position = new Vector3 (-0.8742428f, 139.4004f, 9118f);

			// In the day scene the crate flag is raised within 300 units ahead and cleared once
			// the player reaches the bridge.
			if (transform.position.z - player.transform.position.z <= 300f && !WoodCrateOnBridge)
				WoodCrateOnBridge = true;

			if (player.transform.position.z - transform.position.z >= 0f && WoodCrateOnBridge)
				WoodCrateOnBridge = false;

			// The cart flag is raised within 420 units ahead and cleared eight units past the
			// bridge.
			if (transform.position.z - player.transform.position.z <= 420f && !CartOnBridge)
				CartOnBridge = true;

			if (player.transform.position.z - transform.position.z >= 8f && CartOnBridge)
				CartOnBridge = false;
		} else if (Application.loadedLevelName == "Night_Scene") {
			if (player.transform.position.z >= 800f)
				transform.position = new Vector3 (-11.08974f, 150.04f, 1864f);

			if (player.transform.position.z >= 3900f)
				transform.position = new Vector3 (-11.08974f, 150.04f, 4547f);

			if (player.transform.position.z >= 5000f)
				transform.position = new Vector3 (-11.08974f, 150.04f, 5214f);

			if (player.transform.position.z >= 6400f)
				transform.position = new Vector3 (-11.08974f, 150.04f, 6887f);

			if (player.transform.position.z >= 7400f)
				transform.position = new Vector3 (-11.08974f, 150.04f, 8264f);

			if (player.transform.position.z >= 8710f)
				transform.position = new Vector3 (-11.08974f, 150.04f, 8934f);

			// Night thresholds differ: the crate flag uses 180 ahead and 220 past, the cart flag
			// 200 ahead and 100 past.
			if (transform.position.z - player.transform.position.z <= 180f && !WoodCrateOnBridge)
				WoodCrateOnBridge = true;

			if (player.transform.position.z - transform.position.z >= 220f && WoodCrateOnBridge)
				WoodCrateOnBridge = false;

			if (transform.position.z - player.transform.position.z <= 200f && !CartOnBridge)
				CartOnBridge = true;

			if (player.transform.position.z - transform.position.z >= 100f && CartOnBridge)
				CartOnBridge = false;
		}
	}
}
