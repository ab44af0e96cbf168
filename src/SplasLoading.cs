/*
 * Stretches the splash texture over the whole screen and fits Title, then destroys its own object
 * once the Menu level is loaded.
 */
using UnityEngine;

public class SplasLoading : MonoBehaviour {
	
	public GUITexture SplasScreen,Title;
	
	void Start () {
		SplasScreen.pixelInset =new Rect(0, 0, Screen.width, Screen.height);
		Title=GUIUtils.FindAndFit("Title");
	}
	
	void Update () 
	{
		if(Application.loadedLevelName=="Menu")
			{
		Destroy(gameObject);
			}
	}
}
