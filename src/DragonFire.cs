/*
 * Shows a falling fire object while DragonFollowPlayer.dragonTurning is set. Otherwise it keeps
 * the fire hidden and disabled at dragonMouthUp. fireTimer is the delay that controls this, and an
 * enemy collision resets it.
 */
using UnityEngine;
using System.Collections;

public class DragonFire : MonoBehaviour {
	
	public GameObject dragonMouthUp;
	public AudioClip dragonSound;
	bool dragonSoundPlayed;
	private float fireTimer = 4.5f;


	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update () 
	{

		// While the timer is positive, the fire stays parked and invisible. dragonSoundPlayed is
		// cleared here so the next release can play the sound again.
		if(fireTimer>0)
		{
			transform.position=dragonMouthUp.transform.position;
			renderer.enabled=false;
			transform.gameObject.collider.enabled=false;
			dragonSoundPlayed = false;
		}

		if(!DragonFollowPlayer.dragonTurning)
		{
			fireTimer=4.5f;
		}


		if(DragonFollowPlayer.dragonTurning)
		{
			// It counts down at twice real time, so a full 4.5 runs out after about 2.25 seconds
			// of turning.
			fireTimer -= Time.deltaTime*2f;
		}

		if(fireTimer<0)
		{
			renderer.enabled=true;
			transform.gameObject.collider.enabled=true;
			transform.Translate(0,-4*Time.deltaTime,0);

			// The sound plays at most once per release, and only when CompanyGameSplash.SoundValue
			// is 1 and Menu.isPlay is true.
			if (CompanyGameSplash.SoundValue == 1 && Menu.isPlay) 
			{
				if (!dragonSoundPlayed)
				{
					AudioSource.PlayClipAtPoint(dragonSound, transform.position);
					dragonSoundPlayed = true;
				}
			}
		}

		if(GestureSwip.enemyCollision || MogliPlayer.enemyCollision)
		{
			fireTimer=4.5f;
		}
	}

	IEnumerator GetRandomValue()
	{
		yield return new WaitForSeconds(3000);
	}
}
