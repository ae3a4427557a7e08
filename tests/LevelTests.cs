/*
 * Drives the example's levels and checks where the level pieces' scripts move their objects and
 * which static flags they set. Each test loads a scene with Game.Load and places objects straight
 * through their transforms, often with At. It then steps frames with Game.Frames and asserts
 * positions, animation clips, log text or static fields such as HammerMovement.speed and
 * WoodenBridge_Movement's flags. Several tests signal a death by setting
 * GestureSwip.enemyCollision to true before the next frame.
 */
using UnityEngine;
using Xunit;

// The level pieces' own scripts, through the example's levels.
public class LevelTests {

	/// <summary>
	/// Moves the named object to depth z, keeping its x and y, and returns its transform so the
	/// test can read later moves. Game.Find's result is used without a check, so the name must
	/// exist in the loaded scene.
	/// </summary>
	static Transform At (string name, float z) {
		Transform t = Game.Find (name).transform;
		t.position = new Vector3 (t.position.x, t.position.y, z);
		return t;
	}

	/// <summary>
	/// The cart starts 100 behind the runner. After one frame it must be 210 to 249 ahead, in one
	/// of three x lanes, turned by a right angle, and at the row's height. With the runner at 500,
	/// the cart starts at 400 and must land between 710 and 749.
	/// </summary>
	[Theory]
	[InlineData (500f, 139.0561f)]
	[InlineData (81f, 142f)]
	public void CartOncePassedBy100ComesBackAheadHigherOnTheBridge (float playerZ, float y) {
		Game.Load ("Day_Scene");
		At ("player1", playerZ);
		Transform cart = At ("Cart", playerZ - 100f);
		Game.Frames (1);
		Assert.Contains (cart.position.x, new[] { -2f, 2f, -1.249732f });
		Assert.Equal (y, cart.position.y);
		Assert.InRange (cart.position.z - playerZ, 210f, 249f);
		Assert.Contains (cart.eulerAngles.y, new[] { 0f, 90f, 180f, 270f });
	}

	/// <summary>
	/// Each of the twenty passes puts the crate back 8 behind the runner and checks again, so every
	/// placement must land 145 to 161 ahead. The pose follows x: -2.857801 means upright with z
	/// rotation 0 and the upright height, and any other x means lying at 270 with the lying height.
	/// </summary>
	[Theory]
	[InlineData (500f, 137.9067f, 139.2252f)]
	[InlineData (0f, 140f, 141.4f)]
	public void WoodCrateOncePassedBy8ComesBack145To161AheadLyingOrOnTheBridgeHigher (float playerZ, float upright, float lying) {
		Game.Load ("Day_Scene");
		At ("player1", playerZ);
		for (int i = 0; i < 20; i++) {
			Transform crate = At ("WoodCrate", playerZ - 8f);
			Game.Frames (1);
			Assert.InRange (crate.position.z - playerZ, 145f, 161f);
			Assert.Equal (crate.position.x == -2.857801f ? upright : lying, crate.position.y);
			Assert.Equal (crate.position.x == -2.857801f ? 0f : 270f, crate.eulerAngles.z);
		}
	}

	/// <summary>
	/// At -300, thirty frames must move the hammer off x -0.2546297 while it stays at z -200. At
	/// -192, one frame puts it at 71 with speed 35, and a death returns it to -200 with speed 30.
	/// </summary>
	[Fact]
	public void HammerSwingsNearLeapsAheadFasterAndGoesBackOnADeath () {
		Game.Load ("Day_Scene");
		Transform hammer = Game.Find ("Hammer").transform;
		At ("player1", -300f);
		Game.Frames (30);
		Assert.NotEqual (-0.2546297f, hammer.position.x);
		Assert.Equal (-200f, hammer.position.z);
		At ("player1", -192f);
		Game.Frames (1);
		Assert.Equal (71f, hammer.position.z);
		Assert.Equal (35f, HammerMovement.speed);
		GestureSwip.enemyCollision = true;
		Game.Frames (1);
		Assert.Equal (-200f, hammer.position.z);
		Assert.Equal (30f, HammerMovement.speed);
	}

	/// <summary>
	/// At -730, forty frames must stretch FireLeft to a z scale of -3 or less and shift it to x 8.5
	/// or more. After 160 more frames the z scale is positive again, while each flame keeps its own
	/// x scale, 2 on the left and 3 on the right.
	/// </summary>
	[Fact]
	public void FlamesStretchNearAndResetAfterFiveSecondsKeepingTheirOwnWidth () {
		Game.Load ("Day_Scene");
		Transform fire = Game.Find ("FireLeft").transform;
		At ("player1", -730f);
		Game.Frames (40);
		Assert.True (fire.localScale.z <= -3f);
		Assert.True (fire.position.x >= 8.5f);
		Game.Frames (160);
		Assert.True (fire.localScale.z > 0f);
		Assert.Equal (2f, fire.localScale.x);
		Assert.Equal (3f, Game.Find ("FireRight").transform.localScale.x);
	}

	/// <summary>
	/// At -700, one frame puts the left gun at -379 and its flame at -383, four apart. After a
	/// death, the pair of gun depths must match one of the two listed layouts, and the layout
	/// counter must read 1.
	/// </summary>
	[Fact]
	public void FireGunsMoveAheadOncePassedAndADeathPutsThemAtOneOfTwoLayouts () {
		Game.Load ("Day_Scene");
		At ("player1", -700f);
		Game.Frames (1);
		Assert.Equal (-379f, Game.Find ("FireGunLeft").transform.position.z);
		Assert.Equal (-383f, Game.Find ("FireLeft").transform.position.z);
		GestureSwip.enemyCollision = true;
		Game.Frames (1);
		float left = Game.Find ("FireGunLeft").transform.position.z, right = Game.Find ("FireGunRight").transform.position.z;
		Assert.Contains ((left, right), new[] { (-726.1028f, -120f), (-120f, -730f) });
		Assert.Equal (1, FireGun.DeathLayoutCounter);
	}

	[Fact]
	public void FlyJumpPowerOncePassedBy8Leaps800Ahead () {
		Game.Load ("Night_Scene");
		At ("player1", 323f);
		Game.Frames (1);
		Assert.Equal (1123f, Game.Find ("FlyJumpPower").transform.position.z);
	}

	[Fact]
	public void DragonFollowsTurnsDropsItsFireWithItsSoundAndCalmsOnADeath () {
		Game.Load ("Day_Scene");
		Game.Play ();
		Menu.PlayerStop = true;
		Transform dragon = Game.Find ("FlyingDragon").transform, fire = Game.Find ("DragonFire").transform;
		int frames = 0;
		// Waits for the fire's renderer to turn on; the 600-frame cap ends the loop if it never
		// does, so the asserts below report the failure.
		while (!fire.GetComponent<Renderer> ().enabled && frames++ < 600) {
			Game.Frames (1);
		}
		Assert.True (DragonFollowPlayer.dragonTurning);
		// Checks the dragon at that moment: at x 4 or -4, 3 above the runner, and playing the turn
		// clip for its side.
		Assert.Contains (dragon.position.x, new[] { 4f, -4f });
		Assert.Equal (Game.Player.position.y + 3f, dragon.position.y, 3);
		Assert.Equal (dragon.position.x == 4f ? "LeftTurnAnim" : "RightTurnAnim", dragon.GetComponent<Animation> ().playingClip);
		Assert.True (fire.GetComponent<Collider> ().enabled);
		Game.Frames (5);
		Assert.True (fire.position.y < Game.Find ("DragonMouthUp").transform.position.y);
		Assert.Contains ("PlayClipAtPoint dragonSound", Game.Log.ToString ());
		GestureSwip.enemyCollision = true;
		Game.Frames (1);
		Assert.False (DragonFollowPlayer.dragonTurning);
		Assert.Equal ("StartAnim", dragon.GetComponent<Animation> ().playingClip);
	}

	/// <summary>
	/// At 800, thirty frames must place the Dragon at 925, to two decimals, playing AllAnimation,
	/// with a Rigidbody on DragonFire.
	/// </summary>
	[Fact]
	public void DragonFliesAheadOfTheNearingRunnerAndLaunchesItsFire () {
		Game.Load ("Night_Scene");
		At ("player1", 800f);
		Game.Frames (30);
		Assert.Equal (925f, Game.Find ("Dragon").transform.position.z, 2);
		Assert.Equal ("AllAnimation", Game.Find ("Dragon").GetComponent<Animation> ().playingClip);
		Assert.NotNull (Game.Find ("DragonFire").GetComponent<Rigidbody> ());
	}

	/// <summary>
	/// Each row pairs a level and runner depth with the forest's new depth. For example, a runner
	/// at 700 sends AutomnForest to 1546 in Day_Scene but to 1545.5 in Night_Scene.
	/// </summary>
	[Theory]
	[InlineData ("Day_Scene", 700f, "AutomnForest", 1546f)]
	[InlineData ("Night_Scene", 700f, "AutomnForest", 1545.5f)]
	[InlineData ("Day_Scene", 8890f, "GreenForest", 9530f)]
	[InlineData ("Night_Scene", 1700f, "GreenForest", 2460f)]
	public void ForestsLeapAheadAtTheLevelsDistances (string level, float playerZ, string forest, float z) {
		Game.Load (level);
		At ("player1", playerZ);
		Game.Frames (1);
		Assert.Equal (z, Game.Find (forest).transform.position.z);
	}

	/// <summary>
	/// In Day_Scene a runner at 800 sends the bridge to 2050, and at 8710 to 9118; the night rows
	/// expect their own depths.
	/// </summary>
	[Theory]
	[InlineData ("Day_Scene", 800f, 2050f)]
	[InlineData ("Day_Scene", 8710f, 9118f)]
	[InlineData ("Night_Scene", 7400f, 8264f)]
	[InlineData ("Night_Scene", 8710f, 8934f)]
	public void WoodenBridgeLeapsAheadAtEachDistance (string level, float playerZ, float z) {
		Game.Load (level);
		At ("player1", playerZ);
		Game.Frames (1);
		Assert.Equal (z, Game.Find ("WoodenBridge").transform.position.z);
	}

	// Runner's distance before the bridge (negative: past it), and the flags it leaves set.
	[Theory]
	[InlineData ("Day_Scene", 299f, true, true)]
	[InlineData ("Day_Scene", 400f, false, true)]
	[InlineData ("Day_Scene", -1f, false, true)]
	[InlineData ("Day_Scene", -9f, false, false)]
	[InlineData ("Night_Scene", 179f, true, true)]
	[InlineData ("Night_Scene", -150f, true, false)]
	[InlineData ("Night_Scene", -221f, false, false)]
	public void WoodenBridgeSetsAndClearsItsFlags (string level, float before, bool crate, bool cart) {
		Game.Load (level);
		// Puts the runner `before` short of the bridge's current depth, so a negative value puts
		// it past. For example, in Night_Scene -150 leaves the crate flag set and the cart flag
		// clear, while -221 clears both.
		At ("player1", Game.Find ("WoodenBridge").transform.position.z - before);
		Game.Frames (1);
		Assert.Equal (crate, WoodenBridge_Movement.WoodCrateOnBridge);
		Assert.Equal (cart, WoodenBridge_Movement.CartOnBridge);
	}

	[Fact]
	public void BridgeDetectorsLogWhatEntersTheBridge () {
		Game.Load ("Day_Scene");
		// Three frames move the cart onto HurdleDetector, then the crate onto BridgeChecker with
		// the cart 1 to its side, then the cart onto Track_Cube.
		Game.Find ("Cart").transform.position = Game.Find ("HurdleDetector").transform.position;
		Game.Frames (1);
		Game.Find ("WoodCrate").transform.position = Game.Find ("BridgeChecker").transform.position;
		Game.Find ("Cart").transform.position = Game.Find ("BridgeChecker").transform.position + new Vector3 (1f, 0f, 0f);
		Game.Frames (1);
		Game.Find ("Cart").transform.position = Game.Find ("Track_Cube").transform.position;
		Game.Frames (1);
		string log = Game.Log.ToString ();
		// The messages must match exactly as written. The newline before "Cart On Bridge"
		// separates that line from the ones that start with a space.
		Assert.Contains (" Cart On Bridgee using OnTriggerEnter 2", log);
		Assert.Contains ("WoodCrate On Bridge", log);
		Assert.Contains ("\nCart On Bridge", log);
		Assert.Contains (" Cart On Bridgee using OnCollisionEnter\n", log);
	}

	/// <summary>
	/// After one frame in PlayingScene, the holders Props and Flowers must be gone, Prop must have
	/// no parent, and Flower must sit under Scenery.
	/// </summary>
	[Fact]
	public void DetachedChildrenStayAndTheirHolderGoes () {
		Game.Load ("PlayingScene");
		Game.Frames (1);
		Assert.Null (Game.Find ("Props"));
		Assert.Null (Game.Find ("Flowers"));
		Assert.Null (Game.Find ("Prop").transform.parent);
		Assert.Equal (Game.Find ("Scenery").transform, Game.Find ("Flower").transform.parent);
	}
}
