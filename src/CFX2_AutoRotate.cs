using UnityEngine;


public class CFX2_AutoRotate : MonoBehaviour
{
	// Rotation in degrees per second
	public Vector3 speed = new Vector3(0, 40, 0);


	void Update()
	{
		// Scaling by frame time gives degrees per second at any frame rate.
		transform.Rotate(speed * Time.deltaTime);
	}
}
