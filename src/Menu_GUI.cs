/*
 * A MonoBehaviour with only two static fields, a bool and an int.
 */
using UnityEngine;

public class Menu_GUI : MonoBehaviour
{
	public static bool IsFromLevelComp;
	public static int LevelNum;
}
