/*
 * Runs a touch- and keyboard-controlled runner character on a CharacterController. Each frame it
 * reads swipes and keys to start jumps and slides, steers by tilt and arrow keys, and moves the
 * character forward. It also counts down the power, magnet, slide and death timers, and
 * repositions the player and world pieces on a reset or once the player runs past a scene's end.
 * OnControllerColliderHit compares the name of each object hit and only sets public static flags
 * or counters; Update acts on those flags on later frames. Menu and other classes share this state
 * through the static fields, so changing any flag's meaning affects code on both sides.
 */
using UnityEngine;

public class GestureSwip : MonoBehaviour {
	
	
	/// <summary>
	/// True from the start of a jump until the controller lands; while set, no new jump or slide
	/// can start.
	/// </summary>
	private bool jumping;
	/// <summary>
	/// Vertical speed in units per second. A jump sets it to jumpforce, and it drops by gravityfall
	/// each second, so it turns negative and pulls the character down.
	/// </summary>
	private float gravity;
	public float jumpforce;
	public static int TotalCandies;
	public Transform player;			//Character which needs movement
	public float gravityfall;
	public GameObject  waterExplosion;
	public GameObject magnate;
	public GameObject magnateBridge;
	public GameObject magnateEffect;




	/// <summary>
	/// Slide length in seconds of smoothDeltaTime; it is restored to 1.84 whenever a slide ends or
	/// the level resets.
	/// </summary>
	private float slideTimer = 1.84f;
	private float BridgeMagnateTimer = 2f;
	private float MagnateTimer = 5f;
	/// <summary>
	/// How long a power pickup lasts. Start sets it to 5 s in "PlayingScene" and 7 s in other
	/// scenes, so the 7 here is only an initial value.
	/// </summary>
	private float powerTimer = 7f;
	/// <summary>
	/// Forward speed in units per second, used by running, sliding and jumping. Start, power
	/// pickups, resets and end-of-track wraps all overwrite it.
	/// </summary>
	private float powerCatchSpeed = 35.4f;
	/// <summary>
	/// Delay in seconds between a fatal hit and the level-failed state, giving the death clip time
	/// to play.
	/// </summary>
	private float deathTimer = 0.8f;
	private float coinEnableTimer = 3f;


	public static bool coinHit;
	public static bool stopDeathAnim;
	public static bool isSlide;
	public static bool BridgeMagnateCatch;
	public static bool MagnateCatch;
	public static bool ManHoleCollided;
	public static bool isMove;
	public static bool PowerCatched;
	public static bool enemyCollision;
	public static bool CoinCollided;
	public static bool magnateCoinCollided;
	public static bool DontShowMenu;
	public static int CoinCounter;
	public static int MagnateWorldCounter; 
	public static int MagnateBridgeCounter; 
	/// <summary>
	/// Caps water splash effects at three per run; the level reset sets it back to 3.
	/// </summary>
	public static int waterExplosionCounter = 3;

	public GameObject PowerEffect;
	public GameObject Ring;
	public GameObject Spread;

	public GameObject PowerColliderDisabling1;
	public GameObject PowerColliderPoly1;
	public GameObject PowerColliderDisabling2;
	public GameObject PowerColliderPoly2;
	public GameObject PowerColliderDisabling3;
	public GameObject PowerColliderPoly3;
	public GameObject FlyJumpPower;

	public GameObject world1;
	public GameObject world2;
	public GameObject pond1;
	public GameObject worldMagnet;
	public GameObject woodBridge;
	public GameObject pond2;
	public GameObject BarrelMoving;
	public GameObject Hurdle1;
	public GameObject Hurdle2;
	public GameObject Hurdle3;


	// Sounds
	public AudioClip coinSound;
	public AudioClip powerSound;
	public AudioClip deathSound;
	public AudioClip deathBurnSound;
	public AudioClip jumpSound;
	public AudioClip slideSound;
	
	
	public enum SwipeDirection {
		None, 
		Up,
		Down, 
		Left,
		Right 
	}
	
	
	public CharacterController controller;
	
	private float xpos;

	private Vector2 fp;
	private Vector2 lp;
	public float comfortZone;
	private float startTime;
	private Vector2 startPos;
	private bool couldBeSwipe;
	/// <summary>
	/// Minimum finger travel on one axis, in screen pixels, for a move to count as a swipe.
	/// </summary>
	public float minSwipeDist = 0.01f;
	/// <summary>
	/// A swipe is only recognised while less than this many seconds have passed since the touch
	/// began.
	/// </summary>
	public float maxSwipeTime = 0.01f;
	

	public SwipeDirection lastSwipe = SwipeDirection.None;
	public float lastSwipeTime = 0f;

	/// <summary>
	/// Picks per-scene values: "PlayingScene" runs at 35 with a 5 s power, and any other scene runs
	/// at 25 with a 7 s power.
	/// </summary>
	void Start () {
		controller = GetComponent<CharacterController>();
		isMove = false;
	if (Application.loadedLevelName == "PlayingScene") {
						powerCatchSpeed = 35f;
						powerTimer = 5f;

				} else {
						powerCatchSpeed = 25f;
						powerTimer = 7f;
				}
		
	
	}

	public static bool dustIns= true;
	void Update() {



		
		// Only the first touch is read, so extra fingers are ignored.
		if (Input.touchCount > 0)
		{
			Touch touch = Input.touches[0];
			switch (touch.phase)
			{
			// A new touch clears the previous swipe result and records where and when the swipe
			// began.
			case TouchPhase.Began:
				lastSwipe = SwipeDirection.None;
				lastSwipeTime = 0f;
				couldBeSwipe = true;
				startPos = touch.position;
				startTime = Time.time;
				break;

			case TouchPhase.Moved:
				if (couldBeSwipe)
				{
					float deltaTime = Time.time - startTime;
					// Absolute vertical distance from the touch start; for example, a start at y
					// 100 and a current y of 160 give 60.
					float deltaPositionY = (new Vector3(0f, touch.position.y, 0f) - new Vector3(0f, startPos.y, 0f)).magnitude;
					float deltaPositionX = (new Vector3(touch.position.x, 0f, 0f) - new Vector3(startPos.x, 0f, 0f)).magnitude;	

					// Vertical and horizontal checks both run on the same Moved event. Once the
					// first one starts a jump or slide, the jumping or isSlide guard blocks the
					// second, so at most one action starts per event.
					if (deltaTime < maxSwipeTime && deltaPositionY > minSwipeDist) //Up and Down
					{
							
						// The distance test above rules out zero, so the sign is +1 for an upward
						// move and -1 for a downward one.
						float currDirection = Mathf.Sign(touch.position.y - startPos.y);
							
						// An action starts only while idle on the ground, with the player not
						// stopped, the menu hidden, no death in progress, the level not failed,
						// and no exit box, dialog box or leaderboard open.
						if (currDirection > 0f && jumping == false && isSlide == false && Menu.PlayerStop == false && Menu.DontShowMenu == true && enemyCollision == false && Menu.levelfailed == false && Menu.isExit == false && Menu.ShowBox1 == false && Menu.ShowBox2 == false && Menu.isLeaderBoardClicked == false) //SWIPE UP
						{
							lastSwipe = SwipeDirection.Up;
							jumping = true;
							isMove = true;
							PlayAnimation("jump");	
							gravity = jumpforce;
								
						}
						else if (currDirection < 0f && jumping == false && isSlide == false && Menu.PlayerStop == false && Menu.DontShowMenu == true  && enemyCollision == false && Menu.levelfailed == false && Menu.isExit == false && Menu.ShowBox1 == false  && Menu.ShowBox2 == false && Menu.isLeaderBoardClicked == false) //SWIPE DOWN
						{
							lastSwipe = SwipeDirection.Down;
							isSlide = true;
							isMove = true;
							jumping = false;
							PlayAnimation("slide");	
							
						}
							
						// The swipe time is recorded even when the guard rejected the action.
						lastSwipeTime = Time.time;
						
					}
						
						
						
					if (deltaTime < maxSwipeTime && deltaPositionX > minSwipeDist) //Left & Right
					{
							
						float currDirection = Mathf.Sign(touch.position.x - startPos.x);
							
						// A left or right swipe starts the same jump as an up swipe. This block
						// does no sideways move; only lastSwipe differs.
						if (currDirection < 0f  && jumping == false && isSlide == false && Menu.PlayerStop == false && Menu.DontShowMenu == true && enemyCollision == false && Menu.levelfailed == false && Menu.isExit == false && Menu.ShowBox1 == false && Menu.ShowBox2 == false && Menu.isLeaderBoardClicked == false) //SWIPE LEFT
						{
							lastSwipe = SwipeDirection.Left;
							jumping = true;
							isMove = true;
							PlayAnimation("jump");	
							
							gravity = jumpforce;
							
						}
						else if (currDirection > 0f && jumping == false && isSlide == false && Menu.PlayerStop == false && Menu.DontShowMenu == true  && enemyCollision == false && Menu.levelfailed == false && Menu.isExit == false && Menu.ShowBox1 == false  && Menu.ShowBox2 == false && Menu.isLeaderBoardClicked == false) //SWIPE RIGHT
						{
							lastSwipe = SwipeDirection.Right;
							jumping = true;
							isMove = true;
							PlayAnimation("jump");	
							
							gravity = jumpforce;
							
						}
						lastSwipeTime = Time.time;

					}
						
				}
				break;


			
			}
			
			
		}			



		// Schedules the first active fountain clone found to be destroyed after one second.
		// Because this runs every frame, any such clone is always scheduled.
		Destroy(GameObject.Find("Water Fountain(Clone)"), 1f);
		
		if (coinHit) {
			
			
			
			coinEnableTimer -= Time.deltaTime;
		}
		
		if (magnateCoinCollided) {
			
			// Stays true only until the next Update, so readers see it for about one frame.
			magnateCoinCollided = false;
		}
		Destroy(GameObject.Find("HoldingBaketFire(Clone)"));
		
		Destroy(GameObject.Find("SparkleParticles(Clone)"), 0.015f);
		
		// The death clip is started once through stopDeathAnim. isMove stays true so the normal
		// forward run at the bottom stops while the countdown runs.
		if (enemyCollision) {
			if (!stopDeathAnim) {
				animation.Play("death", PlayMode.StopAll);
				stopDeathAnim = true;
			}
			deathTimer -= Time.deltaTime; 
			isMove = true;
			isSlide = false;
			jumping = false;
			Menu.isExit = false;
		}
		// This check sits outside the enemyCollision block, so it fires the frame the countdown
		// crosses zero. It flags the level as failed, asks for the position reset below and rearms
		// the 0.8 second delay and the death clip for the next death.
		if (deathTimer <= 0) {
			Menu.levelfailed = true;
			Menu.isPlay = false;
			Menu.GetOriginalPosition = true;
			Menu.PlayerStop = false;
			enemyCollision = false;
			stopDeathAnim = false;
			deathTimer = 0.8f;
		}
		// While the power lasts, speed is forced to 40.4 every frame and the three power effects
		// stay visible.
		if (PowerCatched) {
			powerTimer -= Time.deltaTime;
			powerCatchSpeed = 40.4f;
			PowerEffect.gameObject.active = true;
			Ring.gameObject.active = true;
			Spread.gameObject.active = true;
		}
		

		
		// On expiry, the scene branch restores speed and duration, overriding the 35.4 set just
		// above. The health bar width is reset and every power pickup object is reactivated for
		// reuse.
		if (powerTimer <= 0) {
			PowerCatched = false;
			powerCatchSpeed = 35.4f;

			if (Application.loadedLevelName == "PlayingScene") {
				powerCatchSpeed = 35f;
				powerTimer = 5f;
			} else {
				powerCatchSpeed = 25f;
				powerTimer = 7f;
			}
			Menu.HealthBarWidth = 250f;
			
			
			PowerEffect.gameObject.active = false;
			Ring.gameObject.active = false;
			Spread.gameObject.active = false;
			
			PowerColliderDisabling1.gameObject.active = true;
			PowerColliderPoly1.gameObject.active = true;
			PowerColliderDisabling2.gameObject.active = true;
			PowerColliderPoly2.gameObject.active = true;
			PowerColliderDisabling3.gameObject.active = true;
			PowerColliderPoly3.gameObject.active = true;
			FlyJumpPower.SetActive(true);
		}
		
	
		
		// The world magnet lasts 5 seconds and the bridge magnet 2 seconds. Both use the same
		// magnateEffect object.
		if (MagnateCatch) {
			
			MagnateTimer -= Time.deltaTime;
			magnateEffect.gameObject.active = true;
			
		}

		if (MagnateTimer <= 0) {
			MagnateCatch = false;
			MagnateTimer = 5f;
			magnateEffect.gameObject.active = false;
		}
		
		
		
		if (BridgeMagnateCatch) {
			
			BridgeMagnateTimer -= Time.deltaTime;
			magnateEffect.gameObject.active = true;
			
			
		}
		
		if (BridgeMagnateTimer <= 0) {
			BridgeMagnateCatch = false;
			BridgeMagnateTimer = 2f;
			magnateEffect.gameObject.active = false;
		}

		// While the menu holds the player, the idle clip is kept playing.
		if (Menu.PlayerStop) {
			PlayAnimation("idle1");
		}
		
		
		// Full level reset, run once per request because the flag is cleared inside. It restores
		// pickups and effects, clears the power state, resets the timers and counters, and moves
		// the player and world pieces to their scene's starting positions.
		if (Menu.GetOriginalPosition) {
			
			PowerColliderDisabling1.gameObject.active = true;
			PowerColliderPoly1.gameObject.active = true;
			PowerColliderDisabling2.gameObject.active = true;
			PowerColliderPoly2.gameObject.active = true;
			PowerColliderDisabling3.gameObject.active = true;
			PowerColliderPoly3.gameObject.active = true;
			PowerEffect.gameObject.active = false;
			Ring.gameObject.active = false;
			Spread.gameObject.active = false;
			magnateEffect.gameObject.active = false;
			FlyJumpPower.SetActive(true);
			
			PowerCatched = false;

			if (Application.loadedLevelName == "PlayingScene") {
				powerCatchSpeed = 35f;
				powerTimer = 5f;
			} else {
				powerCatchSpeed = 25f;
				powerTimer = 7f;
			}
			// The final speed depends on the scene branch below: "PlayingScene" ends at 35, Day
			// and Night at 25.4, and any other scene keeps this 35.4.
			powerCatchSpeed = 35.4f;

			Menu.HealthBarWidth = 250f;
			slideTimer = 1.84f;
			WoodenBridge_Movement.WoodCrateOnBridge = false;
			WoodenBridge_Movement.CartOnBridge = false;
			
			MagnateCatch = false;
			Menu.GetOriginalPosition = false;
			waterExplosionCounter = 3;






			if (Application.loadedLevelName == "PlayingScene") {
				// The integer Range excludes its upper bound, so this yields 1 to 4. Cases 2 and 4
				// share z -820, so that start is picked half the time.
				int randomNumber = Random.Range (1, 5);
				switch(randomNumber) {
				case 1:
					controller.transform.position = new Vector3(-0.3116531f, -8.922571f, -1100f);
					break;
				case 2: 
					controller.transform.position = new Vector3(-0.3116531f, -8.922571f, -820f);
					break;
				case 3: 
					controller.transform.position = new Vector3(-2.523869f, -8.922571f, -670f);
					break;
				case 4: 
					controller.transform.position = new Vector3(-0.3116531f, -8.922571f, -820f);
					break;
				}

				world1.transform.position = new Vector3(0.0f, -10.7f, -443.54f);
				world2.transform.position = new Vector3(0.0f, -10.7f, 0.6348667f);
				pond1.transform.position = new Vector3(0.0f, -9.255113f, 122.78f);
				woodBridge.transform.position = new Vector3(-0.959505f, -12f, 3362f);
				pond2.transform.position = new Vector3(0.0f, -9.255113f, 2064.7f);
				BarrelMoving.transform.position = new Vector3(-0.7235189f, -3f, 202f);
				BarrelMoving.transform.position = new Vector3(-0.7235189f, -3f, 202f);
				BridgeMagnateCatch = false;
				powerCatchSpeed = 35f;
				
				
				
			} else if (Application.loadedLevelName == "Day_Scene") {
				
				
				controller.transform.position = new Vector3(1.073929f, 137.8563f, -1100f);
				powerCatchSpeed = 25.4f;

				world1.transform.position = new Vector3(25.34663f, 126.1547f, 786.5441f);
				world2.transform.position = new Vector3(-0.8742428f, 139.4004f, 81.86145f);
				pond1.transform.position = new Vector3(-170.7791f, 21.70756f, 244.052f);
				Hurdle1.transform.position =  new Vector3(3.415504f, 137.9067f, -984.1066f);
				Hurdle1.transform.rotation = Quaternion.Euler(0,180,0);
			   	Hurdle2.transform.position =  new Vector3(0.3346604f, 135f, -620f);
				Hurdle3.transform.position = new Vector3(2f, 139.851f, -800f);
				FlyJumpPower.transform.position = new Vector3(0.3396785f, 140f, 315f);
				
				
			} else if (Application.loadedLevelName == "Night_Scene") {

				controller.transform.position = new Vector3(1.073929f, 137.8563f, -1100f);
				powerCatchSpeed = 25.4f;
				world1.transform.position = new Vector3(25.34663f, 126.1547f, 786.5441f);
				world2.transform.position = new Vector3(-11.08974f, 150.04f, -106.0403f);
				pond1.transform.position = new Vector3(-170.7791f, 20.8f, 244.052f);
				Hurdle1.transform.position =  new Vector3(0.3346604f, 135f, -620f);
				Hurdle2.transform.position = new Vector3(2f, 139.851f, -800f);
				Hurdle3.transform.position = new Vector3(-0.2490478f, 145.9074f, 0.5056273f);
				FlyJumpPower.transform.position = new Vector3(0.3396785f, 140f, 315f);
	
				
				
				
			}

			PlayAnimation("idle1");
			
		}


		
		// The track wraps. Past z 6302 in "PlayingScene", the world pieces snap back, the player
		// jumps to z -786 and speed rises to 50.
		if (controller.transform.position.z > 6302f && Application.loadedLevelName == "PlayingScene") {
			world1.transform.position = new Vector3(0.0f, -10.7f, -443.54f);
			world2.transform.position = new Vector3(0.0f, -10.7f, 0.6348667f);
			pond1.transform.position = new Vector3(0.0f, -9.255113f, 122.78f);
			woodBridge.transform.position = new Vector3(-0.959505f, -12f, 3362f);
			pond2.transform.position = new Vector3(0.0f, -9.255113f, 2064.7f);
			
			controller.transform.position = new Vector3(-0.3116531f, -8.840086f, -786f);
			BarrelMoving.transform.position = new Vector3(-0.7235189f, -3f, 202f);
			powerCatchSpeed = 50f;
			
			
			
		} else if (Application.loadedLevelName == "Day_Scene" || Application.loadedLevelName == "Night_Scene") {
			
			// In Day and Night scenes the wrap happens past z 10050. The player returns to z -1100
			// at speed 40 and the hurdles take fixed positions shared by both scenes.
			if (controller.transform.position.z > 10050f) {
				
				world1.transform.position = new Vector3(25.34663f, 126.1547f, 786.5441f);
				if (Application.loadedLevelName == "Night_Scene") {
					world2.transform.position = new Vector3(-11.08974f, 150.04f, -106.0403f);
					pond1.transform.position = new Vector3(-170.7791f, 20.8f, 244.052f);
				} else {
					world2.transform.position = new Vector3(-0.8742428f, 139.4004f, 81.86145f);
					pond1.transform.position = new Vector3(-170.7791f, 21.70756f, 244.052f);
				}
				Hurdle1.transform.position =  new Vector3(3.415504f, 137.9067f, -984.1066f);
			   	Hurdle2.transform.position = new Vector3(-2f, 139.0561f, -800f);
				Hurdle3.transform.position = new Vector3(2f, 137.9067f, -586.1066f);

				controller.transform.position = new Vector3(1.073929f, 137.8563f, -1100f);
				powerCatchSpeed = 40f;

			}
		}
		
		
		
		// Falling below y -55 is treated like a fatal hit and starts the death countdown.
		if (controller.transform.position.y <= -55) {
			isMove = true;
			enemyCollision = true;
		}
		
		
		// A slide carries the character forward at the current speed; for example, 35 units/s over
		// the full 1.84 s covers about 64 units.
		if (isSlide) {

			controller.Move(Vector3.forward * powerCatchSpeed * Time.smoothDeltaTime);
			slideTimer -= Time.smoothDeltaTime;

		}
		
		// Clearing isMove when the slide ends lets the normal forward run at the bottom take over
		// again.
		if (slideTimer <= 0) {
			isMove = false;
			isSlide = false;
			slideTimer = 1.84f;
		}
		
		
		
		
		// Tilt steering: a device acceleration x of 0.5 gives 0.5 × 45 = 22.5 units per second
		// sideways.
		if (Menu.isPlay == true && Menu.PlayerStop == false && enemyCollision == false && Menu.isExit == false) {

				controller.Move(new Vector3(Input.acceleration.x * 45f * Time.smoothDeltaTime, 0, 0));
				
		}

		// Normal running only happens when no jump or slide has set isMove, so those states supply
		// their own forward motion instead.
		if (isMove == false && Menu.isPlay == true && Menu.PlayerStop == false && Menu.isExit == false) {
			
			controller.Move(Vector3.forward * powerCatchSpeed * Time.smoothDeltaTime);
		
			if (controller.isGrounded) {
				
				// After Play, "run" is already playing, so the PlayAnimation call that follows
				// finds it playing and skips its crossfade.
				animation.Play("run");
				PlayAnimation("run");
			} else {
				
				CheckForIdle();
			}
			
		}
		
		
		// The space key starts the same jump as a swipe, with a shorter guard that skips the
		// level-failed, exit, dialog and leaderboard checks.
		if (Input.GetKey(KeyCode.Space) && jumping == false  && isSlide == false && Menu.PlayerStop == false && Menu.DontShowMenu == true  && enemyCollision == false) {
			jumping = true;
			isMove = true;
			isSlide = false;
			PlayAnimation("jump");
			gravity = jumpforce;
			
		}

		
		
		
		// Arrow keys shift the character 50 units per second sideways, with no guard on the game
		// state.
		if (Input.GetKey(KeyCode.LeftArrow)) {
			
			xpos -= 2.2f;
			controller.Move(Vector3.left * 50.0f * Time.deltaTime);
		}
		if (Input.GetKey(KeyCode.RightArrow)) {
			
			xpos += 2.2f;
			controller.Move(Vector3.right * 50.0f * Time.deltaTime);
		}
		
		if (Input.GetKey(KeyCode.DownArrow) && jumping == false && isSlide == false && Menu.PlayerStop == false && Menu.DontShowMenu == true  && enemyCollision == false) {
			isSlide = true;
			isMove = true;
			jumping = false;
			PlayAnimation("slide");

			
		}
		
		
		
		
		
		
		if (isSlide) {
			dustIns = true;
			if (dustIns) {
				dustIns = false;
			}
		}
		
		
		// A jump moves forward and up through the controller, then lifts the transform another 16
		// units/s outside the controller's collision. For example, with jumpforce 20 and
		// gravityfall 40, the upward speed reaches zero after 0.5 s. Landing is detected after
		// these moves and ends the jump.
		if (jumping) { //Jump Upwards

			controller.Move(Vector3.forward * powerCatchSpeed * Time.deltaTime);
			controller.Move(Vector3.up * gravity * Time.deltaTime);
			controller.collider.transform.Translate(Vector3.up * 16 *  Time.deltaTime);
			gravity -= gravityfall * Time.deltaTime;
			
			if (controller.isGrounded) {
				
				jumping = false;
				isMove = false;
				isSlide = false;
			}
		}
		
		
		// When not jumping and off the ground, the same gravity value keeps decreasing. A fall
		// therefore speeds up until the controller touches ground, and landing clears it.
		if (!controller.isGrounded && !jumping) {
			
			// The same gravity value left over from a jump continues here. Resetting it only when
			// a move ends on the ground keeps it from piling up while standing.
			controller.Move(Vector3.up * gravity * Time.deltaTime);
			gravity -= gravityfall * Time.deltaTime;
			if (controller.isGrounded) {
				gravity = 0;
			}
			
			
		}
		
	}
	
	/// <summary>
	/// Crossfades over 0.4 s with all other clips stopped, but only if the clip is not already
	/// playing. Calling it every frame therefore does not restart the clip.
	/// </summary>
	void PlayAnimation(string AnimName){
		
		if (!animation.IsPlaying(AnimName)){
			//we add a little blend. we want to run quick!	
			animation.CrossFade(AnimName, 0.4f, PlayMode.StopAll);
		}
		
	}
	
	/// <summary>
	/// Used when running while off the ground. It swaps a playing run clip for idle1 and starts
	/// idle1 if no clip is playing at all.
	/// </summary>
	void CheckForIdle() {
		if (animation.IsPlaying("run")) {
			
			PlayAnimation("idle1");
		}
		
		if (animation.isPlaying == false) {
			
			animation.Play("idle1");
		}
	}

	
	/// <summary>
	/// Every test below is a separate if on the exact object name, so one hit can match several.
	/// For example, "world_coin" both sets magnateCoinCollided and counts a coin, and either water
	/// name both kills and splashes.
	/// </summary>
	void OnControllerColliderHit(ControllerColliderHit hit) {
		
		
		if (hit.gameObject.name == "Left_pickup_coin1" || hit.gameObject.name == "Left_pickup_coin2" || hit.gameObject.name == "Left_pickup_coin3" || hit.gameObject.name == "Left_pickup_coin4" || hit.gameObject.name == "Left_pickup_coin5" || hit.gameObject.name == "Right_pickup_coin1" || hit.gameObject.name == "Right_pickup_coin2" || hit.gameObject.name == "Right_pickup_coin3" || hit.gameObject.name == "Right_pickup_coin4" || hit.gameObject.name == "Middle_pickup_coin1" || hit.gameObject.name == "Middle_pickup_coin2" || hit.gameObject.name == "Middle_pickup_coin3") {
			CoinCollided = true;
		}
		
		if (hit.gameObject.name == "Magnet_Bridge") {
			BridgeMagnateCatch = true;
			
			if (BridgeMagnateCatch == true) {
				// Hides the pickup so it cannot be collected twice during one touch.
				hit.gameObject.active = false;
				
			}
			MagnateBridgeCounter++;
			
			magnateEffect.gameObject.active = true;
			// Pickup sounds play only when SoundValue is 1. The death sounds further down play
			// without this check.
			if (CompanyGameSplash.SoundValue ==1 ) {
			AudioSource.PlayClipAtPoint(powerSound, transform.position);
			}
			
		}
		
		
		
		if (hit.gameObject.name == "bridge_coin") {
			magnateCoinCollided = true;
		}
		
	
		
		if (hit.gameObject.name == "Magnet_World") {
			MagnateCatch = true;
						
			if (MagnateCatch == true) {
				hit.gameObject.active = false;
				
			}
			MagnateWorldCounter++;
			
			
			magnateEffect.gameObject.active = true;
			if (CompanyGameSplash.SoundValue ==1 ) {
			AudioSource.PlayClipAtPoint(powerSound, transform.position);
			}
			
		}
		
		
		
		if (hit.gameObject.name == "SparkleParticles") {
			hit.gameObject.active = false;
		}
		
		if (hit.gameObject.name == "world_coin") {
			magnateCoinCollided = true;
		}
		
		if (hit.gameObject.name == "Coin") {
			
			Destroy(hit.gameObject);
		}
		
		
		
		if (hit.gameObject.name == "manhole") {
			ManHoleCollided = true;
		}
		
		// Hitting this object requests the same full reset as a death, but without the death clip
		// or the saved total.
		if (hit.gameObject.name == "Cylinder") {
			Menu.GetOriginalPosition = true;
			Menu.DontShowMenu = false;
			isMove = true;
			Menu.isPlay = false;
		}
		
		// Collecting a power pickup deactivates it and sets PowerCatched. Update then runs the
		// power timer, and the expiry or reset code reactivates the pickup.
		if (hit.gameObject.name == "PowerColliderDisabling1" || hit.gameObject.name == "PowerColliderDisabling2" || hit.gameObject.name == "PowerColliderDisabling3" || hit.gameObject.name == "FlyJumpPower") {

			 PowerCatched = true;
			hit.gameObject.active = false;
			if (CompanyGameSplash.SoundValue ==1 ) {
			AudioSource.PlayClipAtPoint(powerSound,transform.position);
			}
			
			
		}
		
		if (hit.gameObject.name == "Sphere" || hit.gameObject.name == "Cart" || hit.gameObject.name == "pCube5" || hit.gameObject.name == "pCube4" || hit.gameObject.name =="BarelMoving"  || hit.gameObject.name == "Net:pCube1" ||
		    hit.gameObject.name == "Tree_Hurdle" || hit.gameObject.name == "StoneWithRope" || hit.gameObject.name == "Whole_Cube" || hit.gameObject.name == "WoodCrate" || hit.gameObject.name == "Cactus" || hit.gameObject.name == "FireRight" || hit.gameObject.name == "FireLeft" || hit.gameObject.name == "Coconut_Tree" || hit.gameObject.name == "Tree_Long_Trunk" || hit.gameObject.name == "Start:Middle_Board" || hit.gameObject.name == "Rock"  || hit.gameObject.name == "DragonFire"  || hit.gameObject.name == "Start:Side_Wood_1" || hit.gameObject.name == "Hammer" 
		    || hit.gameObject.name == "Pencil_Hurdle" || hit.gameObject.name == "Daylight Simple Water" || hit.gameObject.name == "Nighttime Simple Water" || hit.gameObject.name == "Default") {
			
			FireGun.DeathLayoutCounter = 0;
			
			if (hit.gameObject.name == "DragonFire" || hit.gameObject.name == "FireLeft" || hit.gameObject.name == "FireRight") {
				AudioSource.PlayClipAtPoint(deathBurnSound, transform.position);
			} else {
				AudioSource.PlayClipAtPoint(deathSound, transform.position);
			}
			// The saved total is read and rewritten on a death's first hit, adding this run's
			// Coin2.CoinCount to the stored "Total_Candies". For example, a stored 120 plus 15
			// coins from this run saves 135.
			if (!enemyCollision) {
				TotalCandies = PlayerPrefs.GetInt("Total_Candies") + Coin2.CoinCount;
				PlayerPrefs.SetInt("Total_Candies", TotalCandies);
			}
			// Once set, Update starts the 0.8 s death countdown. Later hits during the same death
			// skip the save above, so coins are added only once.
			enemyCollision = true;
			
		}
		
		
		if (hit.gameObject.name == "Nighttime Simple Water" || hit.gameObject.name == "Daylight Simple Water") {
			
			// Each water hit spawns a splash 3.4 units below the player until the three allowed
			// per reset are used.
			if (waterExplosionCounter > 0) {
				Instantiate(waterExplosion, new Vector3(controller.transform.position.x, controller.transform.position.y - 3.4f, controller.transform.position.z), Quaternion.identity);
				waterExplosionCounter--;
			}
			
		}
		

		
		
		
		
		// Each of these pickups is destroyed and counts one coin.
		if (hit.gameObject.name == "Strawberry" || hit.gameObject.name == "world_coin" || hit.gameObject.name == "bridge_coin" || hit.gameObject.name == "Magnate_coins") {
			
			
			Destroy(hit.gameObject);
			Coin2.CoinCount++;
			if (CompanyGameSplash.SoundValue ==1 ) {
			
			AudioSource.PlayClipAtPoint(coinSound, transform.position);
			}
			
			
		}


		// These pickups are hidden and made non-collidable rather than destroyed, so the object
		// stays in the scene; each still counts one coin.
		if (hit.gameObject.name == "Strawberry_SW" || hit.gameObject.name == "Strawberry_W1" || hit.gameObject.name == "Strawberry_W2" || hit.gameObject.name == "Strawberry_P1" || hit.gameObject.name == "Strawberry_P2" || hit.gameObject.name == "Coin_Left" || hit.gameObject.name == "Coin_Right" || hit.gameObject.name == "Coin_Middle" || hit.gameObject.name =="Middle_pickup_coin") {

			hit.gameObject.collider.enabled = false;
			hit.gameObject.renderer.enabled = false;
			Coin2.CoinCount++;
			if (CompanyGameSplash.SoundValue ==1 ) { 
			AudioSource.PlayClipAtPoint(coinSound, transform.position);
			}
		}
	}
}
