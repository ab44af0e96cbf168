using UnityEngine;

public class GUIUtils
{
	static float GUIPageWidth = 1280f;
	static float GUIPageHeight = 800f;

	/// <summary>
	/// Finds the active object of that name and scales its GUITexture's pixelInset from the 1280x800
	/// page to the screen, as GuiTextureSizer does.
	/// </summary>
	public static GUITexture FindAndFit(string name)
	{
		GUITexture texture = GameObject.Find(name).GetComponent<GUITexture>();
		Rect inset = texture.pixelInset;
		texture.pixelInset = new Rect(Screen.width * (inset.x / GUIPageWidth), Screen.height * (inset.y / GUIPageHeight), Screen.width * (inset.width / GUIPageWidth), Screen.height * (inset.height / GUIPageHeight));
		return texture;
	}
}
