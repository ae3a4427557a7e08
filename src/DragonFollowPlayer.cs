/*
 * Keeps the dragon at a z offset from the player (zpos) in a lane (xpos). It cycles through three
 * phases: falling back, closing in on a random side, and a turning phase. The static Movement and
 * dragonTurning flags carry that phase, and DragonFire reads dragonTurning to time its fire.
 */
using UnityEngine;
using System.Collections;

public class DragonFollowPlayer : MonoBehaviour {


	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	
	GameObject player;

	int RandomValue;
	int sideChosen=0;
	int y;


	/// <summary>
	/// Movement marks the approach phase. dragonTurning marks the turning phase. Both are static,
	/// so every instance shares them.
	/// </summary>
	public static bool Movement=false;
	public static bool dragonTurning=false;
	/// <summary>
	/// zpos starts at 0. The dragon first falls back from there.
	/// </summary>
	float xpos;
	float zpos;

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
		// While turning, the dragon keeps dropping back at 7 units per second. It plays a side
		// turn animation when it sits exactly on lane 4 or -4.
		if(dragonTurning)
		{
			zpos-= Time.deltaTime*7f;
			int RandomTurnDirection=Random.Range(1,4);
			if(Application.loadedLevelName=="PlayingScene")
			{
				transform.position=new Vector3(xpos,player.transform.position.y+4f,player.transform.position.z+zpos);
			}
			else
			{
				transform.position=new Vector3(xpos,player.transform.position.y+3f,player.transform.position.z+zpos);
			}


			if(transform.position.x==4)
			{
				animation.Play("LeftTurnAnim");
			}
			else
				if(transform.position.x==-4)
			{
				animation.Play("RightTurnAnim");

			}

		}


		// Both possible draws set dragonTurning. A new TurnAnimationWaitTime coroutine starts on
		// every frame where zpos is still above 50.
		if(zpos>50f)
		{
			int Turning=Random.Range(1,3);
			switch(Turning)
			{

				case 1:
					dragonTurning=true;
					break;
				case 2:
					dragonTurning=true;
					break;
			}
			StartCoroutine("TurnAnimationWaitTime");
		}

		else
			if(zpos<-Random.Range(15,20))
		{
			// The limit is redrawn each frame as an integer from 15 to 19. From zpos 0 at 7 units
			// per second, the approach starts after roughly 2.1 to 2.7 seconds.
			Movement=true;
			int Turning=Random.Range(1,3);
		}

		// In the fall-back phase, sideChosen is cleared so the next approach draws a fresh side.
		if(!Movement && !dragonTurning)
		{

			zpos-= Time.deltaTime*7f;
			sideChosen=0;
		}
		else
			if(!dragonTurning)
		{
			zpos+=Time.deltaTime*7f;
			
			// The side is drawn only once per approach: 1 gives xpos 4 and 2 gives xpos -4.
			if(sideChosen==0)
			{
				sideChosen=1;
				RandomValue=Random.Range(1,3);
			}
			switch(RandomValue)
			{
				case 1:
				
					xpos=4;
					break;
				case 2:
					
					xpos=-4;
					break;
			}


		}

		// The height offset is +4 in PlayingScene and +3 in any other scene.
		if(!dragonTurning)
		{
			if(Application.loadedLevelName=="PlayingScene")
			{
				transform.position=new Vector3(xpos,player.transform.position.y+4f,player.transform.position.z+zpos);
			}
			else
			{
				transform.position=new Vector3(xpos,player.transform.position.y+3f,player.transform.position.z+zpos);
			}
			animation.Play("FlyAnim");
		}

		// An enemy collision ends turning at once. Movement is left as it is.
		if(GestureSwip.enemyCollision || MogliPlayer.enemyCollision)
		{
			dragonTurning=false;
			animation.Play("StartAnim");
		}

	}

	IEnumerator GetRandomValue()
	{
		yield return new WaitForSeconds(3);
		zpos=Random.Range(-5,7);
	}
		/// <summary>
		/// Six seconds after it starts, this clears both phase flags, which puts the dragon back
		/// into the fall-back phase.
		/// </summary>
		IEnumerator TurnAnimationWaitTime()
		{
			yield return new WaitForSeconds(6);
		dragonTurning=false;
		Movement=false;

	}
}
