/*
 * Recycles a cart obstacle ahead of the player with a random lane offset and heading. Start picks
 * the player by CharacterLocking.playerCounter. Update moves the cart only after the player has
 * passed it by at least 100 units along z.
 */
using UnityEngine;

public class Cart_Movement : MonoBehaviour {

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
	void Update () {
	
		// The integer Random.Range excludes its maximum, so the result is 1 to 4. A new case is
		// drawn every frame, but its rotation and offset only matter on a frame where the cart is
		// relocated.
		int RandomValue=Random.Range(1,5);
		float posX=0;
		switch(RandomValue)
		{
		case 1:
			
			if(player.transform.position.z - transform.position.z>=100)
			{
				transform.rotation=Quaternion.Euler(0,270,0);
			}
			
			posX=-2f;
			break;
		case 2:
			
			if(player.transform.position.z-transform.position.z>=100)
			{
				transform.rotation=Quaternion.Euler(0,90,0);
			}
				
			posX=2f;
			break;

		case 3:
			
			if(player.transform.position.z-transform.position.z>=100)
			{
				transform.rotation=Quaternion.Euler(0,0,0);
			}
			
			posX=-1.249732f;
			break;
			
		case 4:
			
			if(player.transform.position.z-transform.position.z>=100)
			{
				transform.rotation=Quaternion.Euler(0,180,0);
			}
			
			posX=2f;
			break;
		}
		// This gives an integer from 210 to 249. With the player at z 1000 and the cart at 890,
		// the gap is 110, so the cart jumps to z 1210 to 1249.
		int distPlayer=Random.Range(210,250);
		if(player.transform.position.z-transform.position.z>=100)

		{
			// WoodenBridge_Movement.CartOnBridge raises the cart to y 142 instead of 139.0561.
			if(WoodenBridge_Movement.CartOnBridge)
			{
				transform.position=new Vector3(posX,142f,player.transform.position.z+distPlayer);
			}
			else
			{
				transform.position=new Vector3(posX,139.0561f,player.transform.position.z+distPlayer);
			}
		}
	}
	/// <summary>
	/// Only writes log messages; it changes no state.
	/// </summary>
	void OnCollisionEnter(Collision collision)
	{
		if(collision.gameObject.name== "Track_Cube")
		{
			Debug.Log(" Cart On Bridgee using OnCollisionEnter");
		}
		Debug.Log(" Cart On Bridgee using OnCollisionEnter 2");
	}



}
