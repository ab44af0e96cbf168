/*
 * A MonoBehaviour with only two static ints, shared through the class.
 */
using UnityEngine;

public class impmenu : MonoBehaviour
{
	public static int LevelNum;
	public static int levelstoopen;
}
