using UnityEngine;

public class DetachChildrenAndDestroy : MonoBehaviour {

	// Use this for initialization
	void Start () 
	{
		
		if (transform.parent == null) {
			transform.DetachChildren ();	/*Detach all children, i.e, set their parent to null*/
		} else {
			System.Collections.Generic.List<Transform> temp = new System.Collections.Generic.List<Transform> ();
			/*We can't simply iterate through the children because we modify the collection
			while iterating, so create a temporary list first and add the children to it*/

			foreach (Transform child in transform) 
			{
				temp.Add (child);
			}

			/*Then iterate through the temporary list we just created*/
			foreach (Transform child in temp) 
			{
				child.parent = transform.parent; /*Make the parent of the child equal to the parent of this transform*/
			}

		}
		Destroy (gameObject);
		/*Delete the object we attached this script to*/
	}
}
