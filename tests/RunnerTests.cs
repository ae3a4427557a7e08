/*
 * Checks the runner's behaviour in GestureSwip across the example's levels. Input goes in through
 * Host.Run lines (key names, touch, drag and tilt), frames are stepped with Game.Frames, and
 * results are read from Game.Advance, Game.Clip, Game.Player and the Game.Log text. Tests also set
 * static fields of Menu, GestureSwip, Coin2 and CompanyGameSplash directly to put the game into a
 * state. Examples are stopping the runner with Menu.PlayerStop, signalling a death with
 * GestureSwip.enemyCollision, or asking for the start layout with Menu.GetOriginalPosition.
 * Expected depths, heights and speeds differ per level, so most tests are theories with one row
 * per scene.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The runner's own moves in GestureSwip, through the example's levels.
public class RunnerTests {

	/// <summary>
	/// Advance must read 0 before Game.Play and after Menu.PlayerStop, and the level's speed in
	/// between: 35 in PlayingScene and 25 in the other two, compared to two decimals.
	/// </summary>
	[Theory]
	[InlineData ("PlayingScene", 35f)]
	[InlineData ("Day_Scene", 25f)]
	[InlineData ("Night_Scene", 25f)]
	public void RunsAtTheLevelsSpeedOnlyWhilePlaying (string level, float speed) {
		Game.Load (level);
		Assert.Equal (0f, Game.Advance (5));
		Game.Play ();
		Assert.Equal (speed, Game.Advance (10), 2);
		Assert.Equal ("run", Game.Clip);
		Menu.PlayerStop = true;
		Assert.Equal (0f, Game.Advance (5));
	}

	/// <summary>
	/// Ten frames after Space the runner must be above 140. Sixty more must bring it back to the
	/// floor height 137.8563 with the run clip showing and GestureSwip.isMove cleared.
	/// </summary>
	[Fact]
	public void SpaceJumpLeavesTheFloorAndLands () {
		Game.Load ("Day_Scene");
		Game.Play ();
		Host.Run ("Space");
		Assert.Equal ("jump", Game.Clip);
		Game.Frames (10);
		Assert.True (Game.Player.position.y > 140f);
		Game.Frames (60);
		Assert.Equal (137.8563f, Game.Player.position.y, 3);
		Assert.Equal ("run", Game.Clip);
		Assert.False (GestureSwip.isMove);
	}

	/// <summary>
	/// Each drag starts from a touch at 400,200: moving to 400,300 is named Up, to 300,200 Left and
	/// to 500,200 Right. Every one of them must lift the runner above -7 within five frames.
	/// </summary>
	[Theory]
	[InlineData ("drag:400,300", GestureSwip.SwipeDirection.Up)]
	[InlineData ("drag:300,200", GestureSwip.SwipeDirection.Left)]
	[InlineData ("drag:500,200", GestureSwip.SwipeDirection.Right)]
	public void SwipesJumpAndNameTheirDirection (string drag, GestureSwip.SwipeDirection direction) {
		Game.Load ("PlayingScene");
		Game.Play ();
		Host.Run ("touch:400,200");
		Host.Run (drag);
		Assert.Equal (direction, Game.Player.GetComponent<GestureSwip> ().lastSwipe);
		Game.Frames (5);
		Assert.True (Game.Player.position.y > -7f);
	}

	[Fact]
	public void NoJumpOnASlowDragOrWhileABoxTheMenuOrADeathShows () {
		Game.Load ("PlayingScene");
		Game.Play ();
		Host.Run ("touch:400,200");
		// Thirty frames between touch and drag make the drag too slow to count as a swipe.
		Game.Frames (30);
		Host.Run ("drag:400,300");
		Assert.Equal (GestureSwip.SwipeDirection.None, Game.Player.GetComponent<GestureSwip> ().lastSwipe);
		// Menu.ShowBox1 must block even a quick drag.
		Menu.ShowBox1 = true;
		Host.Run ("touch:400,200");
		Host.Run ("drag:400,300");
		Assert.Equal (GestureSwip.SwipeDirection.None, Game.Player.GetComponent<GestureSwip> ().lastSwipe);
		// Space pressed both before and after the death is signalled must leave the clip off jump,
		// with the runner still at floor height.
		Menu.DontShowMenu = false;
		Host.Run ("Space");
		GestureSwip.enemyCollision = true;
		Host.Run ("Space");
		Assert.NotEqual ("jump", Game.Clip);
		Assert.Equal (-8.922571f, Game.Player.position.y, 3);
	}

	/// <summary>
	/// A DownArrow, or a touch at 400,300 dragged to 400,200, starts the slide. Fifty frames later
	/// the runner is still sliding at speed 25, and seven more frames bring back run with
	/// GestureSwip.isSlide cleared.
	/// </summary>
	[Theory]
	[InlineData ("DownArrow")]
	[InlineData ("touch:400,300", "drag:400,200")]
	public void SlidesFor184SecondsThenRuns (params string[] lines) {
		Game.Load ("Day_Scene");
		Game.Play ();
		foreach (string line in lines) {
			Host.Run (line);
		}
		Assert.Equal ("slide", Game.Clip);
		Assert.Equal (25f, Game.Advance (50), 2);
		Assert.Equal ("slide", Game.Clip);
		Game.Frames (7);
		Assert.Equal ("run", Game.Clip);
		Assert.False (GestureSwip.isSlide);
	}

	/// <summary>
	/// One input line shifts x by the row's offset: -50/30 for LeftArrow, +50/30 for RightArrow and
	/// 22.5/30 for a tilt of 0.5, compared to three decimals.
	/// </summary>
	[Theory]
	[InlineData ("LeftArrow", -50f / 30f)]
	[InlineData ("RightArrow", 50f / 30f)]
	[InlineData ("tilt:0.5", 22.5f / 30f)]
	public void SteersSideways (string line, float dx) {
		Game.Load ("Day_Scene");
		Game.Play ();
		float x = Game.Player.position.x;
		Host.Run (line);
		Assert.Equal (x + dx, Game.Player.position.x, 3);
	}

	/// <summary>
	/// Sixty frames of running must remove Coin and Strawberry from the scene, but only hide
	/// Coin_Middle by turning off its renderer and collider. Coin2.CoinCount ends at 2, and the
	/// coin sound appears on exactly two log lines.
	/// </summary>
	[Fact]
	public void CoinsAndStrawberriesAreDestroyedOrHiddenAndCountedOnce () {
		Game.Load ("PlayingScene");
		GameObject middle = Game.Find ("Coin_Middle");
		Game.Play ();
		Game.Frames (60);
		Assert.Null (Game.Find ("Coin"));
		Assert.Null (Game.Find ("Strawberry"));
		Assert.False (middle.renderer.enabled);
		Assert.False (middle.collider.enabled);
		Assert.Equal (2, Coin2.CoinCount);
		Assert.Equal (2, Game.Log.ToString ().Split ('\n').Count (l => l.Contains ("PlayClipAtPoint coinSound")));
	}

	/// <summary>
	/// With CompanyGameSplash.SoundValue at 0, the count still reaches 2 but no coin sound is
	/// logged.
	/// </summary>
	[Fact]
	public void CoinSoundOnlyWhileTheSoundIsOn () {
		Game.Load ("PlayingScene");
		CompanyGameSplash.SoundValue = 0;
		Game.Play ();
		Game.Frames (60);
		Assert.Equal (2, Coin2.CoinCount);
		Assert.DoesNotContain ("coinSound", Game.Log.ToString ());
	}

	/// <summary>
	/// From -610 the runner reaches Magnet_World within ten frames: the magnet hides, the effect
	/// shows and the counter reaches 1. Magnet and coins move to 565, with the generator 20 behind
	/// at 545. After 150 more frames, the effect and MagnateCatch are off.
	/// </summary>
	[Fact]
	public void WorldMagnetHidesCountsAndLastsFiveSeconds () {
		Game.Load ("PlayingScene");
		GameObject magnet = Game.Find ("Magnet_World"), effect = Game.Player.GetComponent<GestureSwip> ().magnateEffect;
		Game.Player.position = new Vector3 (-0.3116531f, -8.922571f, -610f);
		Game.Play ();
		Game.Frames (10);
		Assert.False (magnet.active);
		Assert.True (effect.active);
		Assert.Equal (1, GestureSwip.MagnateWorldCounter);
		Assert.Equal (565f, magnet.transform.position.z);
		Assert.Equal (545f, Game.Find ("MagnateWorld_Generator").transform.position.z);
		MagnateWorld_Generator generator = Game.Find ("MagnateWorld_Generator").GetComponent<MagnateWorld_Generator> ();
		Assert.Equal (565f, generator.coin1.transform.position.z);
		Assert.Equal (565f, generator.coin4.transform.position.z);
		Game.Frames (150);
		Assert.False (effect.active);
		Assert.False (GestureSwip.MagnateCatch);
	}

	/// <summary>
	/// Counter 4 with MagnateCatch on makes the next frame wrap the counter to 0 and restore the
	/// start layout, generator at -620 and magnet at -600, again 20 apart.
	/// </summary>
	[Fact]
	public void WorldMagnetStageFourWrapsToTheStartLayout () {
		Game.Load ("PlayingScene");
		GestureSwip.MagnateWorldCounter = 4;
		GestureSwip.MagnateCatch = true;
		Game.Frames (1);
		Assert.Equal (0, GestureSwip.MagnateWorldCounter);
		Assert.Equal (-620f, Game.Find ("MagnateWorld_Generator").transform.position.z);
		Assert.Equal (-600f, Game.Find ("Magnet_World").transform.position.z);
	}

	/// <summary>
	/// On the bridge magnet at 368.5, one frame hides it, sets the counter to 1 and moves it to
	/// 2090; the effect is gone 62 frames later. Forcing counter 2 with BridgeMagnateCatch then
	/// moves the magnet to 3603.
	/// </summary>
	[Fact]
	public void BridgeMagnetLastsTwoSecondsAndMovesToTheNextLayout () {
		Game.Load ("PlayingScene");
		GameObject magnet = Game.Find ("Magnet_Bridge"), effect = Game.Player.GetComponent<GestureSwip> ().magnateEffect;
		Game.Play ();
		Game.Player.position = new Vector3 (0.607776f, 2.316766f, 368.5f);
		Game.Frames (1);
		Assert.False (magnet.active);
		Assert.Equal (1, GestureSwip.MagnateBridgeCounter);
		Assert.True (effect.active);
		Assert.Equal (2090f, magnet.transform.position.z);
		Game.Frames (62);
		Assert.False (effect.active);
		GestureSwip.MagnateBridgeCounter = 2;
		GestureSwip.BridgeMagnateCatch = true;
		Game.Frames (1);
		Assert.Equal (3603f, magnet.transform.position.z);
	}

	/// <summary>
	/// Each row puts the runner at the pickup's x with the level's height and depth, with WoodCrate
	/// deactivated so the crate takes no part. Over the row's frame count, Advance must read 40.4
	/// for all but the last 20 frames. After that the level's speed returns, the pickup shows again
	/// and Ring is off.
	/// </summary>
	[Theory]
	[InlineData ("PlayingScene", "PowerColliderDisabling1", -8.922571f, -1005f, 35f, 150)]
	[InlineData ("Night_Scene", "PowerColliderDisabling1", 137.8563f, -1005f, 25f, 210)]
	[InlineData ("Day_Scene", "FlyJumpPower", 139f, 312f, 25f, 210)]
	public void PowerRunsAt404ForTheLevelsTimeThenRestores (string level, string pickup, float y, float z, float speed, int frames) {
		Game.Load (level);
		GameObject power = Game.Find (pickup);
		Game.Find ("WoodCrate").SetActive (false);
		Game.Player.position = new Vector3 (power.transform.position.x, y, z);
		Game.Play ();
		Game.Frames (6);
		Assert.False (power.active);
		Assert.True (Game.Player.GetComponent<GestureSwip> ().PowerEffect.active);
		Assert.Equal (40.4f, Game.Advance (frames - 20), 2);
		Game.Frames (20);
		Assert.Equal (speed, Game.Advance (10), 2);
		Assert.True (power.active);
		Assert.False (Game.Player.GetComponent<GestureSwip> ().Ring.active);
	}

	/// <summary>
	/// A cart placed 1 ahead after 50 frames must give a death within two frames: the death clip,
	/// the death sound, and Total_Candies rising from 120 to 122. levelfailed stays false for 22
	/// more frames and turns true on the next one, with isPlay false.
	/// </summary>
	[Fact]
	public void ObstacleDeathPlaysTheClipFailsTheLevelAndSavesTheCandies () {
		Game.Load ("Day_Scene");
		PlayerPrefs.SetInt ("Total_Candies", 120);
		Game.Play ();
		Game.Frames (50);
		Game.Find ("Cart").transform.position = Game.Player.position + new Vector3 (0f, 0f, 1f);
		Game.Frames (2);
		Assert.Equal ("death", Game.Clip);
		Assert.Contains ("PlayClipAtPoint deathSound", Game.Log.ToString ());
		Assert.Equal (122, PlayerPrefs.GetInt ("Total_Candies"));
		Game.Frames (22);
		Assert.False (Menu.levelfailed);
		Game.Frames (1);
		Assert.True (Menu.levelfailed);
		Assert.False (Menu.isPlay);
	}

	/// <summary>
	/// After the cart death the clip settles on idle1. Moving onto FireLeft and running "play
	/// tilt:0.1" must then give a second death, this time with the burn sound.
	/// </summary>
	[Fact]
	public void EveryDeathPlaysTheClipAndFireBurns () {
		Game.Load ("Day_Scene");
		Game.Play ();
		Game.Find ("Cart").transform.position = Game.Player.position + new Vector3 (0f, 0f, 1f);
		Game.Frames (30);
		Assert.Equal ("idle1", Game.Clip);
		Game.Player.position = Game.Find ("FireLeft").transform.position;
		Host.Run ("play tilt:0.1");
		Game.Frames (1);
		Assert.Equal ("death", Game.Clip);
		Assert.Contains ("PlayClipAtPoint deathBurnSound", Game.Log.ToString ());
	}

	/// <summary>
	/// Eight LeftArrow steps take the runner off the track. Within 60 frames it must be below -55
	/// and dying, and 30 frames later the level has failed and the runner is back at floor height.
	/// </summary>
	[Fact]
	public void FallingBelowMinus55IsADeath () {
		Game.Load ("PlayingScene");
		Game.Play ();
		for (int i = 0; i < 8; i++) {
			Host.Run ("LeftArrow");
		}
		Game.Frames (60);
		Assert.True (Game.Player.position.y < -55f);
		Assert.Equal ("death", Game.Clip);
		Game.Frames (30);
		Assert.True (Menu.levelfailed);
		Assert.Equal (-8.922571f, Game.Player.position.y, 3);
	}

	/// <summary>
	/// The piece is thrown to 5000 and FlyJumpPower is hidden. With isPlay off, GetOriginalPosition
	/// makes the next frame put the runner at one of three start depths and the piece at the row's
	/// depth. It also shows FlyJumpPower, sets waterExplosionCounter to 3 and clears the request.
	/// </summary>
	[Theory]
	[InlineData ("PlayingScene", "GreenForest", -443.54f)]
	[InlineData ("Day_Scene", "GreenForest", 786.5441f)]
	[InlineData ("Night_Scene", "Pencil_Hurdle", 0.5056273f)]
	public void ResetPutsTheRunnerAndPiecesAtTheStartLayout (string level, string piece, float z) {
		Game.Load (level);
		Game.Play ();
		Game.Frames (30);
		Game.Find (piece).transform.position = new Vector3 (0f, 0f, 5000f);
		Game.Player.GetComponent<GestureSwip> ().FlyJumpPower.SetActive (false);
		Menu.isPlay = false;
		Menu.GetOriginalPosition = true;
		Game.Frames (1);
		Assert.Contains (Game.Player.position.z, new[] { -1100f, -820f, -670f });
		Assert.Equal (z, Game.Find (piece).transform.position.z, 3);
		Assert.True (Game.Find ("FlyJumpPower").active);
		Assert.Equal (3, GestureSwip.waterExplosionCounter);
		Assert.False (Menu.GetOriginalPosition);
	}

	/// <summary>
	/// Running into Cylinder from 1 short must, within two frames, put the runner at -1100 and turn
	/// off both isPlay and DontShowMenu.
	/// </summary>
	[Fact]
	public void CylinderAsksForTheReset () {
		Game.Load ("Day_Scene");
		Game.Play ();
		Game.Player.position = Game.Find ("Cylinder").transform.position - new Vector3 (0f, 0f, 1f);
		Game.Frames (2);
		Assert.Equal (-1100f, Game.Player.position.z);
		Assert.False (Menu.isPlay);
		Assert.False (Menu.DontShowMenu);
	}

	/// <summary>
	/// Past the row's end depth, two frames must bring the runner back below start plus 2 and raise
	/// the speed: 50 in PlayingScene against its usual 35, and 40 elsewhere against 25. A later
	/// reset must leave world2 and pond1 where the loop put them.
	/// </summary>
	[Theory]
	[InlineData ("PlayingScene", 6301f, -786f, 50f)]
	[InlineData ("Day_Scene", 10049.5f, -1100f, 40f)]
	[InlineData ("Night_Scene", 10049.5f, -1100f, 40f)]
	public void PassingTheTracksEndLoopsFasterOnTheLevelsLayout (string level, float end, float start, float speed) {
		Game.Load (level);
		Game.Play ();
		Game.Player.position = new Vector3 (Game.Player.position.x, Game.Player.position.y, end);
		Game.Frames (2);
		Assert.True (Game.Player.position.z < start + 2f);
		Assert.Equal (speed, Game.Advance (10), 2);
		GestureSwip runner = Game.Player.GetComponent<GestureSwip> ();
		Vector3 world2 = runner.world2.transform.position, pond1 = runner.pond1.transform.position;
		Menu.GetOriginalPosition = true;
		Game.Frames (1);
		Assert.Equal (world2, runner.world2.transform.position);
		Assert.Equal (pond1, runner.pond1.transform.position);
	}

	/// <summary>
	/// Five splashes at the same water leave the counter at 0 rather than lower. The fountain clone
	/// must sit 3.4 below the runner's height there, the death must be signalled, and Total_Candies
	/// must hold the CoinCount of 2. A reset and 95 frames remove the fountain and restore the
	/// counter to 3.
	/// </summary>
	[Theory]
	[InlineData ("PlayingScene", "Daylight Simple Water")]
	[InlineData ("Night_Scene", "Nighttime Simple Water")]
	public void WaterSplashesAtMostThreeTimesUntilAResetAndItsDeathSavesTheCandiesOnce (string level, string water) {
		Game.Load (level);
		Game.Play ();
		Coin2.CoinCount = 2;
		Vector3 at = Game.Find (water).transform.position;
		for (int i = 0; i < 5; i++) {
			Game.Player.position = at + new Vector3 (0f, 0.5f, -0.5f);
			Host.Run ("tilt:0.01");
		}
		Assert.Equal (0, GestureSwip.waterExplosionCounter);
		Assert.Equal (at.y + 0.5f - 3.4f, Game.Find ("Water Fountain(Clone)").transform.position.y, 3);
		Assert.True (GestureSwip.enemyCollision);
		Assert.Equal (2, PlayerPrefs.GetInt ("Total_Candies"));
		Menu.GetOriginalPosition = true;
		Game.Frames (95);
		Assert.Null (Game.Find ("Water Fountain(Clone)"));
		Assert.Equal (3, GestureSwip.waterExplosionCounter);
	}
}
