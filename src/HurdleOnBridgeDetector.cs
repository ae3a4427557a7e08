/*
 * Tracks whether a cart has entered this trigger and logs while it has. The flag clears once the
 * player is 10 or more past the cart.
 */
using UnityEngine;

public class HurdleOnBridgeDetector : MonoBehaviour {

	public GameObject cart;
	public GameObject woodCrate;
	public GameObject barrel;

	public GameObject player1;
	public GameObject player2;
	public GameObject player3;
	
	GameObject player;

	/// <summary>
	/// hurdleOnBridge is set by OnTriggerEnter and cleared by Update. While it is true, a message
	/// is logged every frame.
	/// </summary>
	private bool hurdleOnBridge;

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
		if(player.transform.position.z-cart.transform.position.z>=10)
		{
			hurdleOnBridge=false;
		}

		if(hurdleOnBridge)
		{
			Debug.Log (" Cart On Bridgee using OnTriggerEnter");	
		}
	}

	void OnTriggerEnter(Collider other)
	{
		// The match is by exact GameObject name. Only an object named "Cart" sets the flag.
		if(other.gameObject.name== "Cart")
		{
			hurdleOnBridge=true;
			Debug.Log (" Cart On Bridgee using OnTriggerEnter 2");	
		}
	}



}
