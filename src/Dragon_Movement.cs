/*
 * Drives a dragon's advance and animations from the z gap between the dragon and the player. It
 * also gives dragonFire a backward nudge and a Rigidbody inside a narrow band of that gap.
 */
using UnityEngine;

public class Dragon_Movement : MonoBehaviour {

	public GameObject player1;
	public GameObject player2;
	public GameObject player3;

	GameObject player;

	public GameObject dragonFire;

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

		// StartAnim plays until Update selects another animation.
		animation.Play("StartAnim");


	}
	
	// Update is called once per frame
	void Update () 
	{
		// With the gap between 15 and 230, the dragon moves forward at 25 units per second along
		// its local z and plays AllAnimation.
		if((transform.position.z - player.transform.position.z)<230)
		{
			if((transform.position.z - player.transform.position.z)>15)
			{
				Debug.Log("Now dragon moved position = "+(transform.position.z - player.transform.position.z));
				animation.Play("AllAnimation");
				transform.Translate(Vector3.forward*25*Time.deltaTime);
			}
		}
		// Once the gap is under 15, FireAnim is played each frame.
		if((transform.position.z - player.transform.position.z )<15)
		{
			Debug.Log("Else If");
			animation.Play("FireAnim");
		}

		// This only runs while the gap is strictly between 120 and 125.
		if((transform.position.z - player.transform.position.z )<125)
		{
			if((transform.position.z - player.transform.position.z )>120)
			{
				dragonFire.transform.Translate(Vector3.back*Time.deltaTime);
				Rigidbody fireRigidBody=dragonFire.AddComponent<Rigidbody>();
				fireRigidBody.mass=1;
			}
		
	
		}

	}
}
