/*
 * A MonoBehaviour with only one static int, shared through the class.
 */
using UnityEngine;

public class BikeSelection : MonoBehaviour
{
	public static int levelselected;
}
