/*
 * Swings a hammer back and forth about a fixed pivot while the player is near it. It recycles the
 * hammer 263 units ahead after the player passes it, and each recycle makes the swing faster.
 */
using UnityEngine;

public class HammerMovement : MonoBehaviour {

	public GameObject player1;
	public GameObject player2;
	public GameObject player3;

	GameObject player;

	/// <summary>
	/// RotateAround with an axis along z keeps the hammer's z, so only the pivot's x and y shape
	/// the arc. The fixed pivot therefore still works after the hammer moves in z.
	/// </summary>
	Vector3 pivot = new Vector3(-0.2546297f,151f,-600f);


	public AudioClip hammerSound;
	
	/// <summary>
	/// speed is the swing rate in degrees per second. It is static, so every hammer shares it and
	/// each recycle adds to it.
	/// </summary>
	public static float speed = 30;
	bool GoForward=false;
	bool GoBackward=false;
	// Use this for initialization
	void Start ()
	{
		if(CharacterLocking.playerCounter==1)
		{
			player=player1;
		}
		else if(CharacterLocking.playerCounter==2)
		{
			player=player2;
		}
		else if(CharacterLocking.playerCounter==3)
		{
			player=player3;
		}
	
		// The first swing goes about Vector3.forward.
		GoBackward=true;
	}
	
	// Update is called once per frame
	void Update () {

		if(transform.position.z-player.transform.position.z<=200)
		{
			if(player.transform.position.z-transform.position.z < 10)
			{
				// Crossing x 3 or x -3 flips the direction, which keeps the swing between those
				// bounds.
				if(transform.position.x > 3)
				{
					GoForward = true;
					GoBackward = false;
				}
				
				if(transform.position.x < -3)
				{
					GoBackward = true;
					GoForward = false;
				}

				if(GoBackward)
					transform.RotateAround(pivot,Vector3.forward, speed*Time.deltaTime);
				if(GoForward)
					transform.RotateAround(pivot,Vector3.back, speed*Time.deltaTime);

		     }
		}



		if(player.transform.position.z-transform.position.z>=8)
		{
			if(WoodenBridge_Movement.WoodCrateOnBridge)
			{
				transform.position=new Vector3(transform.position.x,transform.position.y,player.transform.position.z+263f);
				// Both branches move the hammer and add 5. After three recycles, speed is 45.
				speed+=5f;
			}
			
			else
			{
				transform.position=new Vector3(transform.position.x,transform.position.y,player.transform.position.z+263);
				speed+=5f;
			}
		}

		// An enemy collision sends the hammer to z -200 and restores speed to 30.
		if(GestureSwip.enemyCollision || MogliPlayer.enemyCollision)
		{
			transform.position=new Vector3(transform.position.x,transform.position.y,-200);
			speed=30;
		}

		if(CompanyGameSplash.SoundValue == 1 && Menu.isPlay)
		{
		}
	}


}
