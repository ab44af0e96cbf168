using UnityEngine;

public class RearLookAt : MonoBehaviour 
{
	public Transform target;//Our target object can be anything from an empty game object to a vehicle
	void Update () 
	{
		// The vector points from target to this object, so it faces away from target. Both
		// positions are local, which only agrees when they share a parent.
		Vector3 relativePos = transform.localPosition - target.localPosition;//Calculate the relative position of the object in local space
		Quaternion rotation = Quaternion.LookRotation(relativePos);//Stores the rotation for where the objects looking at and is linked to the object
		transform.localRotation = rotation;//Apply the rotation
	}
}
