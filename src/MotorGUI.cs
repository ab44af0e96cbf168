/*
 * Each OnGUI pass sets the GUI skin only while the static showspeed flag equals 1; Start records
 * the texture name of the "accel" GUITexture once.
 */
using UnityEngine;

public class MotorGUI : MonoBehaviour 
{

	
	public Texture2D arrow;
	public Texture2D tachoMeter;
	public GUISkin GUISkin = null;
	private int gearst;
	private GUITexture accelGui;
	string accelGuiName;
	private float thisAngle = -150.0f;
	/// <summary>
	/// 1 shows the speed display, 0 hides it.
	/// </summary>
	public static int showspeed = 1;
	// Use this for initialization
	void Start () 
	{
		// The field is static, so it keeps its value across scene loads and is reset here on each
		// load.
		showspeed = 1;
		accelGui = GameObject.Find("accel").GetComponent<GUITexture>();
		accelGuiName = accelGui.texture.name;
		print(accelGuiName);
	}


	void OnGUI()
	{
		if (showspeed == 1)
		{
			GUI.skin = GUISkin;
			if (accelGuiName == "pedal_throttle")
			{
			}
		}
	}
}
