/*
 * A single static flag shared game-wide, with no instance state.
 */
using UnityEngine;

public class MogliPlayer : MonoBehaviour {

	public static bool enemyCollision;
}
