using UnityEngine;

public class CheckingHurdlesOnWridge : MonoBehaviour {
	
	// Use this for initialization
	void Start () 
	{

	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}
	void OnTriggerEnter(Collider other)
	{
		Debug.Log ("Hurdle On Bridge");

		if(other.gameObject.name=="WoodCrate")
		{
			Debug.Log ("WoodCrate On Bridge");
		}
		if(other.gameObject.name=="Cart")
		{
			Debug.Log ("Cart On Bridge");
		}
	}
}
