// The host's part: loads a level, turns input lines into frames and prints a status line.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;

public static class Host {

	/// <summary>
	/// Fixed time step handed to Engine.Frame on every frame, so 30 frames advance the game by one
	/// second.
	/// </summary>
	public const float Step = 1f / 30f;
	static int frame;

	/// <summary>
	/// Levels.Register fills Application.levels with the scene builders before LoadLevel asks for
	/// one by name; frame restarts at 0 so Status counts from this load.
	/// </summary>
	public static void Load (string level) {
		Levels.Register ();
		Engine.Reset ();
		frame = 0;
		Application.LoadLevel (level);
	}

	// A number N alone: N frames with no input; else one frame holding each token of the line.
	public static string Run (string line) {
		int count;
		// A bare number such as "30" runs that many empty frames (one second at Step) and returns
		// a single status line; zero or a negative number runs none.
		if (int.TryParse (line.Trim (), out count)) {
			for (int i = 0; i < count; i++) {
				Frame (new Touch[0], new KeyCode[0], new Vector3 (), new Vector3 (), false, false);
			}
			return Status ();
		}
		List<Touch> touches = new List<Touch> ();
		List<KeyCode> keys = new List<KeyCode> ();
		Vector3 tilt = new Vector3 (), mouse = new Vector3 ();
		bool click = false, rclick = false;
		foreach (string token in line.Split (new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries)) {
			string[] parts = token.Split (':');
			// The text after the colon is read as comma-separated invariant-culture floats, e.g.
			// "touch:10.5,200" gives {10.5, 200}; a token without a colon leaves xy null, so
			// touch, drag, click and tilt then throw.
			float[] xy = parts.Length > 1 ? parts[1].Split (',').Select (v => float.Parse (v, CultureInfo.InvariantCulture)).ToArray () : null;
			switch (parts[0]) {
			case "touch":
			case "drag":
				// touch starts a touch (Began) and drag continues one (Moved); several such tokens
				// give several touches in the same frame.
				touches.Add (new Touch { phase = parts[0] == "touch" ? TouchPhase.Began : TouchPhase.Moved, position = new Vector2 (xy[0], xy[1]) });
				break;
			case "click":
				mouse = new Vector3 (xy[0], xy[1], 0);
				click = true;
				break;
			case "rclick":
				rclick = true;
				break;
			case "tilt":
				tilt = new Vector3 (xy[0], 0, 0);
				break;
			case "play":
				// play only sets Menu flags, before the frame runs, so scripts already see them in
				// this line's frame.
				Menu.isPlay = true;
				Menu.DontShowMenu = true;
				Menu.levelfailed = false;
				break;
			default:
				// Any other token must name a KeyCode member exactly, as Enum.Parse here is
				// case-sensitive; an unknown name throws ArgumentException.
				keys.Add ((KeyCode)Enum.Parse (typeof(KeyCode), token));
				break;
			}
		}
		Frame (touches.ToArray (), keys.ToArray (), tilt, mouse, click, rclick);
		return Status ();
	}

	static void Frame (Touch[] touches, KeyCode[] keys, Vector3 tilt, Vector3 mouse, bool click, bool rclick) {
		// Input is replaced before each engine step, so a frame sees only its own line's input and
		// empty frames clear it.
		Input.Set (touches, keys, tilt, mouse, click, rclick);
		Engine.Frame (Step);
		frame++;
	}

	// Frame, level, the player, the coin count, the GestureSwip and Menu flags that are set, the full ad and the banner.
	public static string Status () {
		StringBuilder s = new StringBuilder ();
		GameObject player = GameObject.Find ("player1");
		// Needs an object named player1 with an Animation and a GestureSwip; if Find returns null
		// this throws.
		s.AppendFormat ("frame {0} {1} player {2} {3} coins {4} swipe {5} |", frame, Application.loadedLevelName, player.transform.position,
			player.animation.playingClip, Coin2.CoinCount, player.GetComponent<GestureSwip> ().lastSwipe);
		// Public fields of both classes are scanned, and only static bools that are true are
		// appended, e.g. " Menu.isPlay".
		foreach (FieldInfo f in typeof(GestureSwip).GetFields ().Concat (typeof(Menu).GetFields ())) {
			if (f.IsStatic && f.FieldType == typeof(bool) && (bool)f.GetValue (null)) {
				s.Append (" " + f.DeclaringType.Name + "." + f.Name);
			}
		}
		GameObject ad = GameObject.Find ("FullAds");
		// The ad state is always shown; the image size only while a FullAds object exists.
		s.Append (" | ad " + FullAdsController.getInstance ()._state + (ad ? " open " + Size (ad.guiTexture.texture) : ""));
		s.Append (" | banner " + Size (GameObject.Find ("Banner").guiTexture.texture));
		return s.ToString ();
	}

	/// <summary>
	/// Uses Unity's Object truth test, so a missing texture prints "-".
	/// </summary>
	static string Size (Texture t) { return t ? t.width + "x" + t.height : "-"; }
}
