/*
 * Runs two flame traps: the fire jet of this gun and the fire2 jet of FireGunRight. Each jet grows
 * while the player is near its gun. A timed coroutine resets both jets. Each gun is recycled ahead
 * of the player once passed, and an enemy collision applies one of two fixed layouts.
 */
using UnityEngine;
using System.Collections;

public class FireGun : MonoBehaviour {

	public GameObject fire;
	public GameObject fire2;
	public GameObject FireGunRight;

	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	
	GameObject player;

	/// <summary>
	/// DeathLayoutCounter is static and shared. A collision layout is applied only while it is 0,
	/// and applying one sets it to 1.
	/// </summary>
	public static int DeathLayoutCounter=0 ;
	/// <summary>
	/// FlameResetCounter is shared by both jets. It makes sure only one reset coroutine starts
	/// until a jet grows again.
	/// </summary>
	int FlameResetCounter=0;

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
	
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The jet is active while the gun is at most 250 ahead of the player and the player is
		// less than 10 past it.
		if(transform.position.z-player.transform.position.z<=250)
		{
			if(player.transform.position.z-transform.position.z < 10)
			{
				// Because of the ||, growth stops only when scale z is at or below -3 and x is at
				// least 8.5. After a reset (x about 0.71, scale z 15), scale passes -3 at about
				// 0.9 seconds and x reaches 8.5 at about 0.97 seconds.
				if(fire.transform.localScale.z > -3 || fire.transform.position.x<8.5)
				{
					fire.transform.position=new Vector3(fire.transform.position.x+8*Time.deltaTime,fire.transform.position.y,fire.transform.position.z);
					// The jet slides in +x at 8 units per second while its z scale shrinks by 20.1
					// per second.
					fire.transform.localScale= new Vector3(fire.transform.localScale.x,fire.transform.localScale.y,fire.transform.localScale.z-20.1f*Time.deltaTime);
					FlameResetCounter=0;
				}
				else
					if(FlameResetCounter==0)
				{
					FlameResetCounter=1;
					StartCoroutine(FireOriginalPosition());
					
				}
				
			}
		}
		if(FireGunRight.transform.position.z-player.transform.position.z<250)
		{
			if(player.transform.position.z-FireGunRight.transform.position.z <10)
			{
				// This mirrors the left jet: fire2 moves in -x and stops only once scale z is at
				// or below -3.5 and x is below -8.
				if(fire2.transform.localScale.z> -3.5 || fire2.transform.position.x >=-8f)
				{
					fire2.transform.position=new Vector3(fire2.transform.position.x-8*Time.deltaTime,fire2.transform.position.y,fire2.transform.position.z);
					fire2.transform.localScale= new Vector3(fire2.transform.localScale.x,fire2.transform.localScale.y,fire2.transform.localScale.z-20.1f*Time.deltaTime);
					FlameResetCounter=0;
				}
				else
					if(FlameResetCounter==0)
				{
					FlameResetCounter=1;
					StartCoroutine(FireOriginalPosition());
				}
			}
			
			
		}



		// Once the player is 8 past the gun, the gun jumps to player z + 321 with its jet at +317.
		// The bridge flag chooses the higher y values.
		if(player.transform.position.z-transform.position.z>=8)
		{
			if(WoodenBridge_Movement.WoodCrateOnBridge)
			{
				transform.position=new Vector3(transform.position.x,140f,player.transform.position.z+321f);
				fire.transform.position=new Vector3(4.625617f,142f,player.transform.position.z+317f);

			}

			else
			{
				transform.position=new Vector3(transform.position.x,138.7645f,player.transform.position.z+321f);
				fire.transform.position=new Vector3(4.625617f,140.0721f,player.transform.position.z+317f);
			}
		}

		// The right gun is recycled farther ahead, at +717 with its jet at +721. This keeps the
		// two traps apart along the track.
		if(player.transform.position.z-FireGunRight.transform.position.z>=8)
		{
			if(WoodenBridge_Movement.WoodCrateOnBridge)
			{
				FireGunRight.transform.position=new Vector3(FireGunRight.transform.position.x,140f,player.transform.position.z+717f);
				fire2.transform.position=new Vector3(0.8685769f,142f,player.transform.position.z+721f);

			}
			
			else
			{
				FireGunRight.transform.position=new Vector3(FireGunRight.transform.position.x,138.7645f,player.transform.position.z+717f);
				fire2.transform.position=new Vector3(0.8685769f,140.0721f,player.transform.position.z+721f);
			}
		}



		if(GestureSwip.enemyCollision || MogliPlayer.enemyCollision)
		{
			// The draw is 1 or 2. The two cases swap which gun goes near z -726 and which near z
			// -120.
			int RandomValue=Random.Range(1,3);
			switch(RandomValue)
			{

				case 1 :
					if(DeathLayoutCounter==0)
					{
						transform.position=new Vector3 (8.425109f,138.7645f,-726.1028f);
						fire.transform.position=new Vector3 (-0.3913937f,140.0721f,-730);
						
						FireGunRight.transform.position=new Vector3 (-7.5706f,138.7645f,-120);
						fire2.transform.position=new Vector3 (0.8685769f,140.0721f,-116);
						
						DeathLayoutCounter = 1;
					}
					break;
				
				case 2 :
					if(DeathLayoutCounter==0)

					{
						transform.position=new Vector3 (8.425109f,138.7645f,-120);
						fire.transform.position=new Vector3 (-0.3913937f,140.0721f,-124f);
						
						FireGunRight.transform.position=new Vector3 (-7.5706f,138.7645f,-730);
						fire2.transform.position=new Vector3 (0.8685769f,140.0721f,-726);
						
						DeathLayoutCounter = 1;
					}
					break;

			}
		}

	}

	/// <summary>
	/// After 5 seconds, both jets go back to their start x and a z scale of 15, whichever jet
	/// triggered the reset.
	/// </summary>
	IEnumerator FireOriginalPosition()

	{
		yield return new WaitForSeconds(5);
		fire.transform.position=new Vector3(0.7128565f,fire.transform.position.y,fire.transform.position.z);
		fire.transform.localScale= new Vector3(fire.transform.localScale.x,fire.transform.localScale.y,15);

		fire2.transform.position=new Vector3(0.8685769f,fire2.transform.position.y,fire2.transform.position.z);
		fire2.transform.localScale=new Vector3(fire2.transform.localScale.x,fire2.transform.localScale.y,15);

	}

}
