/*
 * Moves this object forward in fixed jumps along z as the player advances, using one set of
 * positions for Day_Scene and another for Night_Scene. Start picks the player object by
 * CharacterLocking.playerCounter. Update then compares the player's z with five thresholds every
 * frame.
 */
using UnityEngine;

public class AutomnForest_Movement : MonoBehaviour {

	public GameObject player1;
	public GameObject player2;
	public GameObject player3;

	GameObject player;

	// Use this for initialization
	void Start () 
	{
		// Values 1 to 3 choose player1 to player3. Any other value leaves player unassigned.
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
		// The checks are separate ifs, not else-ifs, so the highest threshold reached wins. At
		// player z 2500, the 700 and 2000 checks pass and the rest fail, so z ends at 3222.5.
		if(Application.loadedLevelName=="Day_Scene")
		{
			if(player.transform.position.z>=700)
			{
				transform.position=new Vector3(-170.7791f,21.70756f,1546f);
			}
			if(player.transform.position.z>=2000)
			{
				transform.position=new Vector3(-170.7791f,21.70756f,3222.5f);
			}
			if(player.transform.position.z>=4300)
			{
				transform.position=new Vector3(-170.7791f,21.70756f,4895f);
			}
			if(player.transform.position.z>=5800)
			{
				transform.position=new Vector3(-170.7791f,21.70756f,6569.5f);
			}
			if(player.transform.position.z>=8000)
			{
				transform.position=new Vector3(-170.7791f,21.70756f,8616.5f);
			}

		}
		else
			if(Application.loadedLevelName=="Night_Scene")
		{	
			// Night uses the same thresholds and nearly the same z values, with y at 20.8 instead
			// of 21.70756.
			if(player.transform.position.z>=700)
			{
				transform.position=new Vector3(-170.7791f,20.8f,1545.5f);
			}
			if(player.transform.position.z>=2000)
			{
				transform.position=new Vector3(-170.7791f,20.8f,3222.5f);
			}
			if(player.transform.position.z>=4300)
			{
				transform.position=new Vector3(-170.7791f,20.8f,4895f);
			}
			if(player.transform.position.z>=5800)
			{
				transform.position=new Vector3(-170.7791f,20.8f,6569.5f);
			}
			if(player.transform.position.z>=8000)
			{
				transform.position=new Vector3(-170.7791f,20.8f,8616.5f);
			}
			
		}
	
	}
}
