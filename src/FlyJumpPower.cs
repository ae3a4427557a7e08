/*
 * Keeps a power-up 800 units ahead of the player by relocating it once the player is 8 past it.
 * Start chooses the player by CharacterLocking.playerCounter.
 */
using UnityEngine;

public class FlyJumpPower : MonoBehaviour {
	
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

		if(player.transform.position.z-transform.position.z>=8)
		{
			// Both branches set the same position, so WoodenBridge_Movement.WoodCrateOnBridge has
			// no effect here.
			if(WoodenBridge_Movement.WoodCrateOnBridge)
			{
				transform.position=new Vector3(transform.position.x,140f,player.transform.position.z+800f);
				
			}
			
			else
			{
				transform.position=new Vector3(transform.position.x,140f,player.transform.position.z+800f);
			}
		}
	
		
	}
}
