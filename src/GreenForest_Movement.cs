/*
 * Moves this forest piece to the next of five fixed z positions as the player passes each
 * threshold. Day_Scene and Night_Scene use slightly different positions. Start picks the player by
 * CharacterLocking.playerCounter, and Update checks every frame.
 */
using UnityEngine;

public class GreenForest_Movement : MonoBehaviour {

	
	public GameObject player1;
	public GameObject player2;
	public GameObject player3;

	GameObject player;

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
		// The checks are not chained, so the highest threshold reached sets the position. At
		// player z 6000, the 1700, 3300 and 5200 checks pass, so z ends at 5810.1.
		if(Application.loadedLevelName=="Day_Scene")
		{
			if(player.transform.position.z>=1700)
			{
				transform.position=new Vector3(25.34663f,126.1547f,2463f);
			}
			if(player.transform.position.z>=3300)
			{
				transform.position=new Vector3(25.34663f,126.1547f,3765.1f);
			}
			if(player.transform.position.z>=5200)
			{
				transform.position=new Vector3(25.34663f,126.1547f,5810.1f);
			}
			if(player.transform.position.z>=6800)
			{
				transform.position=new Vector3(25.34663f,126.1547f,7484.1f);
			}
			if(player.transform.position.z>=8890)
			{
				transform.position=new Vector3(25.34663f,126.1547f,9530f);
			}

		}
		else
			if(Application.loadedLevelName=="Night_Scene")
		{
			// Night differs from day only at the first two steps, 2460 and 3767.8 instead of 2463
			// and 3765.1.
			if(player.transform.position.z>=1700)
			{
				transform.position=new Vector3(25.34663f,126.1547f,2460f);
			}
			if(player.transform.position.z>=3300)
			{
				transform.position=new Vector3(25.34663f,126.1547f,3767.8f);
			}
			if(player.transform.position.z>=5200)
			{
				transform.position=new Vector3(25.34663f,126.1547f,5810.1f);
			}
			if(player.transform.position.z>=6800)
			{
				transform.position=new Vector3(25.34663f,126.1547f,7484.1f);
			}
			if(player.transform.position.z>=8890)
			{
				transform.position=new Vector3(25.34663f,126.1547f,9530f);
			}
		}
	
	}
}
