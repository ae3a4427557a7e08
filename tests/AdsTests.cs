using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The full-screen and banner ads through their controllers, against the ad server stand-in.
public class AdsTests {

	static GameObject Ad { get { return Game.Find ("FullAds"); } }

	static int Count (string text) { return Game.Log.ToString ().Split ('\n').Count (l => l.Contains (text)); }

	// How many textures an object's GUITexture shows over eight frames.
	static int Shown (string name) {
		HashSet<Texture> frames = new HashSet<Texture> ();
		for (int i = 0; i < 8; i++) {
			Game.Frames (1);
			frames.Add (Game.Find (name).guiTexture.texture);
		}
		return frames.Count;
	}

	static void Die () {
		GestureSwip.enemyCollision = true;
		Game.Frames (30);
	}

	[Fact]
	public void RequestAtStartFetchesTheAnswerBeaconAndImage () {
		using (new AdServer ("1.png")) {
			Game.Load ("Day_Scene");
			Game.Frames (5);
		}
		Assert.Equal (FullAdsController.State.EReady, FullAdsController.getInstance ()._state);
		Assert.Equal (1, Count ("AdsServer GET ads.example/AdsServletMain?SMAppID=-1&PlatformID=2&SMversion=5&DeviceID=" + SystemInfo.deviceUniqueIdentifier + "&SMversion=5&AdsType=FullAds&TS="));
		Assert.Equal (2, Count ("AdsServer GET ads.example/beacon/1.png"));
		Assert.Equal (2, Count ("AdsServer GET ads.example/ads/1.png"));
		Assert.Equal (1, Count ("GameController FullAdsReceived"));
	}

	[Fact]
	public void AfterADeathTheAdShowsAndAClickOpensItsLinkAndClosesIt () {
		using (new AdServer ("1.png")) {
			Game.Load ("PlayingScene");
			Game.Frames (5);
			Die ();
			Assert.Equal (320, Ad.guiTexture.texture.width);
			Assert.False (Menu.levelfailed);
			Assert.True (Menu.DontShowMenu);
			Host.Run ("drag:400,300");
			Assert.NotNull (Game.Find ("AdsScene"));
			Host.Run ("click:400,300");
			Assert.Null (Game.Find ("AdsScene"));
			Assert.False (FullAdsController.islevelloaded);
			Assert.False (Menu.DontShowMenu);
			Assert.Contains ("OpenLinkInWebView http://ads.example/click/1.png", Game.Log.ToString ());
			Game.Frames (3);
			Assert.Equal (FullAdsController.State.EReady, FullAdsController.getInstance ()._state);
		}
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	public void SkipButtonWhereverItIsOrEscapeClosesTheAd (int seed) {
		using (new AdServer ("1.png")) {
			Game.Load ("Night_Scene");
			Game.Frames (5);
			UnityEngine.Random.seed = seed;
			Die ();
			Rect skip = Game.Find ("SkipButton").guiTexture.pixelInset;
			Assert.Contains ((skip.x, skip.y), new[] { (114f, 60f), (667f, 80f), (114f, 432f), (667f, 432f) });
			Host.Run (seed == 3 ? "Escape" : "click:" + (skip.x + 10f) + "," + (skip.y + 10f));
			Assert.Null (Game.Find ("AdsScene"));
			Assert.DoesNotContain ("OpenLinkInWebView", Game.Log.ToString ());
			Assert.Equal (1, Count ("GameController FullAdsSkipped"));
		}
	}

	[Fact]
	public void GifAdPlaysItsFramesAndTheLoadingSphereSpins () {
		using (new AdServer ("2.gif")) {
			Game.Load ("Day_Scene");
			Game.Frames (5);
			Die ();
			Assert.Equal (2, Shown ("FullAds"));
			float y = Game.Find ("LoadingSphere").transform.eulerAngles.y;
			Game.Frames (1);
			Assert.Equal (y + 2f, Game.Find ("LoadingSphere").transform.eulerAngles.y);
		}
	}

	[Fact]
	public void BrokenGifSkipsItself () {
		using (new AdServer ("bad.gif=not a gif")) {
			Game.Load ("Day_Scene");
			Game.Frames (5);
			Die ();
			Game.Frames (2);
			Assert.Null (Game.Find ("AdsScene"));
			Assert.Equal (1, Count ("GameController FullAdsSkipped"));
		}
	}

	[Theory]
	[InlineData ("NoAds")]
	[InlineData ("not json")]
	[InlineData ("no server")]
	public void AFailedFetchTellsTheObserverAndLeavesNothingOpen (string answer) {
		using (answer == "NoAds" ? new AdServer () : answer == "not json" ? new AdServer ("{\"ResconseStatus\":\"OK\",", true) : null) {
			Game.Load ("Day_Scene");
			Game.Frames (5);
			Die ();
		}
		Assert.Equal (1, Count ("GameController FullAdsErrorReceived -1"));
		Assert.Null (Game.Find ("AdsScene"));
		Assert.True (Menu.levelfailed);
		Assert.Null (Game.Find ("Banner").guiTexture.texture);
	}

	[Theory]
	[InlineData (",\"beacons\":[\"http:\\/\\/ads.example\\/b\\u0031\",\"http://ads.example/b\\\"2\"]}", 2)]
	[InlineData ("}", 0)]
	public void TheAnswerIsReadWithItsEscapesAndEachBeaconIsFetched (string rest, int beacons) {
		using (new AdServer ("{ \"ResconseStatus\" : \"OK\", \"AdsImage\":\"http://ads.example/ads/1.png\",\"ClickURL\":\"http:\\/\\/a\\tb\\nc\\\\\"" + rest, true)) {
			Game.Load ("Day_Scene");
			Game.Frames (beacons + 3);
		}
		Assert.Equal (FullAdsController.State.EReady, FullAdsController.getInstance ()._state);
		Assert.Equal ("http://a\tb\nc\\", FullAdsController.getInstance ().clickURL);
		Assert.Equal (320, Game.Find ("Banner").guiTexture.texture.width);
		Assert.Equal (beacons, Count ("fake GET /b1") + Count ("fake GET /b\"2"));
	}

	[Theory]
	[InlineData (true)]
	[InlineData (false)]
	public void RequestAndDisplayByNumberOrNameShowsTheAd (bool byName) {
		using (new AdServer ("1.png")) {
			Game.Load ("Day_Scene");
			Game.Frames (5);
			if (byName) {
				FullAdsController.getInstance ().RequestAndDisplayFullAds ("Day_Scene");
			} else {
				FullAdsController.getInstance ().RequestAndDisplayFullAds (2);
			}
			Game.Frames (4);
			Assert.Equal (320, Ad.guiTexture.texture.width);
		}
	}

	[Fact]
	public void BannerShowsHidesAfterDisplayTimeAndRefreshes () {
		using (new AdServer ("1.png")) {
			Game.Load ("PlayingScene");
			Game.Frames (5);
			GUITexture banner = Game.Find ("Banner").guiTexture;
			Assert.Equal (320, banner.texture.width);
			Game.Frames (45 * 30 - 10);
			Assert.NotNull (banner.texture);
			Game.Frames (10);
			Assert.Null (banner.texture);
			Game.Frames (15 * 30 + 5);
			Assert.Equal (320, banner.texture.width);
			Assert.Equal (2, Count ("&SMversion=5&TS="));
		}
	}

	[Fact]
	public void GifBannerPlaysItsFrames () {
		using (new AdServer ("2.gif")) {
			Game.Load ("PlayingScene");
			Game.Frames (4);
			Assert.Equal (2, Shown ("Banner"));
		}
	}

	[Fact]
	public void TapOnTheBannerTellsTheObserverOpensTheLinkStopsTheRunnerAndHidesIt () {
		using (new AdServer ("1.png")) {
			Game.Load ("Day_Scene");
			Game.Play ();
			Game.Frames (5);
			Host.Run ("drag:400,440");
			Assert.DoesNotContain ("BannerAdsClicked", Game.Log.ToString ());
			Host.Run ("touch:400,440");
			Assert.Contains ("GameController BannerAdsClicked\nOpenLinkInWebView http://ads.example/click/1.png", Game.Log.ToString ());
			Assert.True (Menu.PlayerStop);
			Assert.Null (Game.Find ("Banner").guiTexture.texture);
			Assert.Equal (0f, Game.Advance (5));
		}
	}
}
