/*
 * Fits the Title and Loading_bg textures, then requests loading of the level named by the static
 * levelName on every Update.
 */
using UnityEngine;

public class LoadingPage : MonoBehaviour {
	
	public static string levelName=string.Empty;
	private GUITexture Title,Loading_bg;
	
	void Start () {
		
		Title = GUIUtils.FindAndFit("Title");
		Loading_bg=GUIUtils.FindAndFit("Loading_bg");
		
	}
	
	void Update ()
	{
		Application.LoadLevel(levelName);
	}

}
