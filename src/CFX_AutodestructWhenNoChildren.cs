/*
 * Destroys its own GameObject on the first frame its transform has no children.
 */
using UnityEngine;


public class CFX_AutodestructWhenNoChildren : MonoBehaviour
{
	void Update ()
	{
		if (transform.GetChildCount() == 0)
		{
			Destroy(gameObject);
		}
	}
}
