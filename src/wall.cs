/*
 * On each collision, checks whether the colliding object is tagged "Player".
 */
using UnityEngine;

public class wall : MonoBehaviour 
{
	#region PublicVariables
	#endregion PublicVariables
   	#region AwakeAndStart
	void Awake()
	{
	}
	#endregion awakeAndSTart
	
	#region onClickMetaldetect
	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Player")
		{
		}
	}
	#endregion onclickmetaldetect

}
