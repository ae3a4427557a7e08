// The host's part: what the game's scenes hold (PlayingScene, Day_Scene, Night_Scene and AdsScene), built as Unity would load them.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

public static class Levels {

	/// <summary>
	/// Bits say what Run adds: Solid or Trigger a Collider (a trigger if Trigger is set),
	/// Controller a CharacterController, Body a Rigidbody, Anim an Animation, Render a Renderer;
	/// Off leaves the object inactive. Flags combine, e.g. Solid | Render for coinMiddle.
	/// </summary>
	[Flags]
	enum F { None = 0, Solid = 1, Trigger = 2, Body = 4, Off = 8, Anim = 16, Render = 32, Controller = 64 }

	/// <summary>
	/// One object of a scene: key is how Run stores and finds it (by its last path segment), name
	/// becomes the GameObject's name, script is an optional MonoBehaviour type and at holds 3, 6 or
	/// 9 position floats.
	/// </summary>
	sealed class Row {
		public string key, name;
		public F parts;
		public Type script;
		public float[] at;
	}

	// The runner's lane at the start: PlayingScene (px, py), Day_Scene and Night_Scene (dx, dy).
	const float px = -0.3116531f, py = -8.922571f, dx = 1.073929f, dy = 137.8563f;
	/// <summary>
	/// Marker name that Run swaps for the level's water name, so both water rows get the same name
	/// in a level.
	/// </summary>
	const string water = "<water>";

	/// <summary>
	/// Short builder so each table row fits on one line; params collects the positions into at.
	/// </summary>
	static Row R (string key, string name, F parts, Type script, params float[] at) {
		return new Row { key = key, name = name, parts = parts, script = script, at = at };
	}

	// key ("parent/key" for a child), name, parts, script, place: one for every level, or PlayingScene then the
	// other two, or PlayingScene, Day_Scene, Night_Scene. Places are those the scripts' own reset layouts give.
	static readonly Row[] rows = {
		R ("player1", "player1", F.Controller | F.Anim, typeof(GestureSwip), px, py, -1100f, dx, dy, -1100f),
		R ("floor", "Floor", F.Solid, null, 0f, py - 1.5f, 4550f, 0f, dy - 1.5f, 4550f),
		R ("world1", "GreenForest", F.None, typeof(GreenForest_Movement), 0f, -10.7f, -443.54f, 25.34663f, 126.1547f, 786.5441f),
		R ("world2", "World2", F.None, null, 0f, -10.7f, 0.6348667f),
		R ("autumn", "AutomnForest", F.None, typeof(AutomnForest_Movement), -170.7791f, 21.70756f, 244.052f, -170.7791f, 21.70756f, 244.052f, -170.7791f, 20.8f, 244.052f),
		R ("woodBridge", "WoodenBridge", F.None, typeof(WoodenBridge_Movement), -0.959505f, -12f, 3362f, -0.8742428f, 139.4004f, 81.86145f, -11.08974f, 150.04f, -106.0403f),
		R ("water1", water, F.Solid, null, 0f, -9.255113f, 122.78f, dx, dy, 2600f),
		R ("water2", water, F.Solid, null, 0f, -9.255113f, 2064.7f, dx, dy, 6000f),
		R ("BarrelMoving", "BarelMoving", F.Solid, null, -0.7235189f, -3f, 202f),
		R ("Hurdle1", "Tree_Hurdle", F.Solid, null, 3.415504f, 137.9067f, -984.1066f, 3.415504f, 137.9067f, -984.1066f, 0.3346604f, 135f, -620f),
		R ("Hurdle2", "Rock", F.Solid, null, 0.3346604f, 135f, -620f, 0.3346604f, 135f, -620f, 2f, 139.851f, -800f),
		R ("Hurdle3", "Pencil_Hurdle", F.Solid, null, 2f, 139.851f, -800f, 2f, 139.851f, -800f, -0.2490478f, 145.9074f, 0.5056273f),
		R ("coin", "Coin", F.Solid, null, px, py, -1080f, dx, dy, -1080f),
		R ("strawberry", "Strawberry", F.Solid, null, px, py, -1070f, dx, dy, -1070f),
		R ("coinMiddle", "Coin_Middle", F.Solid | F.Render, null, px, py, -1060f, dx, dy, -1060f),
		R ("cylinder", "Cylinder", F.Solid, null, px + 3f, py, -900f, dx + 3f, dy, -900f),
		R ("PowerColliderDisabling1", "PowerColliderDisabling1", F.Solid, null, px, py, -1000f, dx, dy, -1000f),
		R ("PowerColliderPoly1", "PowerColliderPoly1", F.None, null, px, py, -1000f, dx, dy, -1000f),
		R ("PowerColliderDisabling2", "PowerColliderDisabling2", F.Solid, null, px, py, 1500f, dx, dy, 1500f),
		R ("PowerColliderPoly2", "PowerColliderPoly2", F.None, null, px, py, 1500f, dx, dy, 1500f),
		R ("PowerColliderDisabling3", "PowerColliderDisabling3", F.Solid, null, px, py, 4000f, dx, dy, 4000f),
		R ("PowerColliderPoly3", "PowerColliderPoly3", F.None, null, px, py, 4000f, dx, dy, 4000f),
		R ("FlyJumpPower", "FlyJumpPower", F.Solid, typeof(FlyJumpPower), 0.3396785f, 140f, 315f),
		R ("PowerEffect", "PowerEffect", F.Off, null, 0f, 0f, 0f),
		R ("Ring", "Ring", F.Off, null, 0f, 0f, 0f),
		R ("Spread", "Spread", F.Off, null, 0f, 0f, 0f),
		R ("magnateEffect", "MagnetEffect", F.Off, null, 0f, 0f, 0f),
		R ("waterExplosion", "Water Fountain", F.Off, null, 0f, 0f, 0f),
		R ("worldGenerator", "MagnateWorld_Generator", F.None, typeof(MagnateWorld_Generator), -0.9880489f, -8f, -620f),
		R ("worldMagnate", "Magnet_World", F.Solid, null, 0.607776f, -9.046787f, -600f),
		R ("coin1", "world_coin", F.Solid, null, -6.997253f, -6.081331f, -600f),
		R ("coin2", "world_coin", F.Solid, null, 4.016599f, -5.410064f, -607f),
		R ("coin3", "world_coin", F.Solid, null, -5.040609f, -5.410064f, -594f),
		R ("coin4", "world_coin", F.Solid, null, 6.564171f, -5.410064f, -600f),
		R ("coin5", "world_coin", F.Solid, null, 4.632049f, -5.410064f, -594f),
		R ("coin6", "world_coin", F.Solid, null, -4.505491f, -7.127147f, -607f),
		R ("bridgeGenerator", "MagnateBridge_Generator", F.None, typeof(MagnateBridge_Generator), -0.8496355f, 2.116766f, 350.7283f),
		R ("bridgeMagnate", "Magnet_Bridge", F.Solid, null, 0.607776f, 1.316766f, 370f),
		R ("bcoin1", "bridge_coin", F.Solid, null, -6.997253f, 2.116766f, 370f),
		R ("bcoin2", "bridge_coin", F.Solid, null, 4.016599f, 2.116766f, 363f),
		R ("bcoin3", "bridge_coin", F.Solid, null, -5.040609f, 2.116766f, 376f),
		R ("bcoin4", "bridge_coin", F.Solid, null, 6.564171f, 2.116766f, 370f),
		R ("bcoin5", "bridge_coin", F.Solid, null, 4.632049f, 2.116766f, 376f),
		R ("bcoin6", "bridge_coin", F.Solid, null, -4.505491f, 2.116766f, 363f),
		R ("cart", "Cart", F.Solid | F.Body, typeof(Cart_Movement), -2f, 139.0561f, 400f),
		R ("woodCrate", "WoodCrate", F.Solid, typeof(WoodCrate_Movement), -2.857801f, 137.9067f, -200f),
		R ("hammer", "Hammer", F.Solid, typeof(HammerMovement), -0.2546297f, 139f, -200f),
		R ("gunLeft", "FireGunLeft", F.None, typeof(FireGun), 8.425109f, 138.7645f, -726.1028f),
		R ("fire", "FireLeft", F.Solid, null, -0.3913937f, 140.0721f, -730f),
		R ("FireGunRight", "FireGunRight", F.None, null, -7.5706f, 138.7645f, -120f),
		R ("fire2", "FireRight", F.Solid, null, 0.8685769f, 140.0721f, -116f),
		R ("dragon", "Dragon", F.Anim, typeof(Dragon_Movement), 0f, 140f, 900f),
		R ("follower", "FlyingDragon", F.Anim, typeof(DragonFollowPlayer), 4f, 141f, -1100f),
		R ("follower/dragonMouthUp", "DragonMouthUp", F.None, null, 4f, 140f, -1097f),
		R ("dragonFire", "DragonFire", F.Solid | F.Render, typeof(DragonFire), 4f, 140f, -1097f),
		R ("detector", "HurdleDetector", F.Trigger, typeof(HurdleOnBridgeDetector), 0f, 139.0561f, 2050f),
		R ("checker", "BridgeChecker", F.Trigger, typeof(CheckingHurdlesOnWridge), 0f, 139.0561f, 2150f),
		R ("trackCube", "Track_Cube", F.Solid, null, -2f, 139.0561f, 2300f),
		R ("props", "Props", F.None, typeof(DetachChildrenAndDestroy), 0f, 0f, 0f),
		R ("props/prop", "Prop", F.None, null, 0f, 0f, 0f),
		R ("scenery", "Scenery", F.None, null, 0f, 0f, 0f),
		R ("scenery/flowers", "Flowers", F.None, typeof(DetachChildrenAndDestroy), 0f, 0f, 0f),
		R ("flowers/flower", "Flower", F.None, null, 0f, 0f, 0f),
	};

	/// <summary>
	/// Local scales for the keys that need one; every other object gets (1, 1, 1). With the unit
	/// collider box, floor's 24 x 1 x 11500 spans x -12 to 12 and, centred at z 4550, z -1200 to
	/// 10300.
	/// </summary>
	static readonly Dictionary<string, Vector3> scales = new Dictionary<string, Vector3> {
		{ "floor", new Vector3 (24f, 1f, 11500f) },
		{ "fire", new Vector3 (2f, 1f, 15f) },
		{ "fire2", new Vector3 (3f, 1f, 15f) },
		{ "detector", new Vector3 (8f, 4f, 40f) },
		{ "checker", new Vector3 (8f, 4f, 40f) },
	};

	// Fields wired to an object of another key.
	static readonly Dictionary<string, string> aliases = new Dictionary<string, string> {
		{ "player", "player1" }, { "player2", "player1" }, { "player3", "player1" }, { "magnate", "worldMagnate" }, { "worldMagnet", "worldMagnate" },
		{ "magnateBridge", "bridgeMagnate" }, { "barrel", "BarrelMoving" }, { "pond1", "water1" }, { "pond2", "water2" },
	};

	/// <summary>
	/// Maps each scene name to the method that builds it; the three level scenes share Run and
	/// AdsScene uses Ads.
	/// </summary>
	public static void Register () {
		foreach (string level in new[] { "PlayingScene", "Day_Scene", "Night_Scene" }) {
			string name = level;
			// The lambda captures name, so each entry builds its own scene column.
			Application.levels[name] = () => Run (name);
		}
		Application.levels["AdsScene"] = Ads;
	}

	/// <summary>
	/// Builds a whole level: the ad objects, then every row in table order, then the scripts'
	/// public fields wired to the objects made, then the runner's tuning. Rows must list a parent
	/// before its children, since a child looks its parent up in objects while being created.
	/// </summary>
	static void Run (string level) {
		GameObject ads = new GameObject ("AdsManager");
		// FullAdsController and GameController share the AdsManager object; GameController.Start
		// reaches the controller through FullAdsController.getInstance.
		ads.AddComponent<FullAdsController> ().SMAdsEnabled = true;
		ads.AddComponent<GameController> ();
		ads.AddComponent<GoogleAnalytics> ();
		GameObject banner = new GameObject ("Banner");
		banner.transform.position = new Vector3 (0.3f, 0.88f, 0f);
		banner.AddComponent<GUITexture> ().pixelInset = new Rect (0f, 0f, 320f, 50f);
		// The banner sits at viewport (0.3, 0.88) with a 320 x 50 inset, so on a 480-wide screen
		// GUITexture.HitTest puts its left edge at 144 pixels; its gif player is handed to the
		// banner controller in the same step.
		banner.AddComponent<BannerAdsController> ()._gifComponent = banner.AddComponent<zneGifAnimation> ();

		// Column 0 is PlayingScene, 1 Day_Scene and 2 any other name, which through Register means
		// Night_Scene.
		int column = level == "PlayingScene" ? 0 : level == "Day_Scene" ? 1 : 2;
		Dictionary<string, GameObject> objects = new Dictionary<string, GameObject> ();
		List<MonoBehaviour> scripts = new List<MonoBehaviour> ();
		foreach (Row row in rows) {
			string[] path = row.key.Split ('/');
			GameObject go = new GameObject (row.name != water ? row.name : level == "Night_Scene" ? "Nighttime Simple Water" : "Daylight Simple Water");
			// Picks this level's place; a row with fewer places uses its last one. Floor has 6
			// floats, so Night_Scene (column 2) gives min(2, 1) * 3 = 3 and the place (0, dy -
			// 1.5, 4550).
			int at = Math.Min (column, row.at.Length / 3 - 1) * 3;
			// With its 1-high box the floor's top is py - 1, exactly the bottom of player1's
			// 2-high controller box at py, so the runner starts resting on it.
			go.transform.position = new Vector3 (row.at[at], row.at[at + 1], row.at[at + 2]);
			go.transform.localScale = scales.ContainsKey (row.key) ? scales[row.key] : new Vector3 (1f, 1f, 1f);
			if (path.Length > 1) {
				// The parent is found under the first path segment, which must be the last segment
				// of an earlier key: flowers/flower finds scenery/flowers stored as flowers.
				go.transform.parent = objects[path[0]].transform;
			}
			if ((row.parts & (F.Solid | F.Trigger)) != 0) {
				// One Collider serves both Solid and Trigger; a row with both flags gets a
				// trigger.
				go.AddComponent<Collider> ().isTrigger = (row.parts & F.Trigger) != 0;
			}
			if ((row.parts & F.Controller) != 0) {
				go.AddComponent<CharacterController> ();
			}
			if ((row.parts & F.Body) != 0) {
				go.AddComponent<Rigidbody> ();
			}
			if ((row.parts & F.Anim) != 0) {
				go.AddComponent<Animation> ();
			}
			if ((row.parts & F.Render) != 0) {
				go.AddComponent<Renderer> ();
			}
			if (row.script != null) {
				// Scripts are collected so their fields are wired only after every object exists,
				// since a field may point to a row further down the table.
				scripts.Add ((MonoBehaviour)go.AddComponent (row.script));
			}
			// Set only after the components are added, so Off rows (the effects, Ring, Spread) are
			// fully built and then left inactive.
			go.active = (row.parts & F.Off) == 0;
			// Stored under the last path segment, so a later row with the same last segment would
			// replace the earlier one in lookups.
			objects[path[path.Length - 1]] = go;
		}

		// A copy, so the level-specific changes below leave the shared aliases table as it was for
		// the next load.
		Dictionary<string, string> alias = new Dictionary<string, string> (aliases);
		if (column > 0) {
			// Outside PlayingScene a pond1 field gets the autumn forest and a world2 field the
			// wooden bridge, instead of water1 and the World2 row.
			alias["pond1"] = "autumn";
			alias["world2"] = "woodBridge";
		}
		foreach (MonoBehaviour script in scripts) {
			// Only public instance fields declared on the script's own class are wired; inherited
			// fields are left as they are.
			foreach (FieldInfo field in script.GetType ().GetFields (BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly)) {
				GameObject target;
				// The field name is looked up after aliasing, e.g. a field named player resolves
				// to player1; with no match, target stays null.
				objects.TryGetValue (alias.ContainsKey (field.Name) ? alias[field.Name] : field.Name, out target);
				// GameObject and Transform fields are set only when an object matched, so
				// unmatched ones keep their value; fields of other types apart from AudioClip are
				// not touched.
				if (field.FieldType == typeof(GameObject) && target != null) {
					field.SetValue (script, target);
				} else if (field.FieldType == typeof(Transform) && target != null) {
					field.SetValue (script, target.transform);
				} else if (field.FieldType == typeof(AudioClip)) {
					// Each AudioClip field gets a new clip named after the field whether or not an
					// object matches, so AudioSource.PlayClipAtPoint logs that name.
					field.SetValue (script, new AudioClip (field.Name));
				}
			}
		}
		GestureSwip runner = objects["player1"].GetComponent<GestureSwip> ();
		// The runner's tuning is written after wiring and is the same in every level.
		runner.jumpforce = 15f;
		runner.gravityfall = 40f;
		runner.maxSwipeTime = 0.5f;
	}

	// The full-screen ad over the screen, its skip button in front and the loading sphere, under one root.
	static void Ads () {
		GameObject root = new GameObject ("AdsScene");
		GameObject ad = new GameObject ("FullAds");
		ad.transform.parent = root.transform;
		// The inset is the screen size read when the scene is built.
		ad.AddComponent<GUITexture> ().pixelInset = new Rect (0f, 0f, Screen.width, Screen.height);
		// The renderer drives a zneGifAnimation on the same object, which shows its frames on this
		// GUITexture because the object has no Renderer.
		ad.AddComponent<FullScreenAdsRenderer> ()._gifComponent = ad.AddComponent<zneGifAnimation> ();
		GameObject skip = new GameObject ("SkipButton");
		skip.transform.parent = root.transform;
		skip.transform.position = new Vector3 (0f, 0f, 1f);
		// A 64 x 32 hit area at the screen's bottom-left; its GUITexture must exist before
		// AdsImage is given skip.guiTexture below.
		skip.AddComponent<GUITexture> ().pixelInset = new Rect (0f, 0f, 64f, 32f);
		skip.AddComponent<FullScreenSkip> ();
		// GameController closes the ad by finding and destroying the AdsScene root, which takes
		// the ad, the button and the sphere with it.
		ad.AddComponent<AdsImage> ().skipButton = skip.guiTexture;
		GameObject sphere = new GameObject ("LoadingSphere");
		sphere.transform.parent = root.transform;
		sphere.AddComponent<LoadingSphere> ();
	}
}
