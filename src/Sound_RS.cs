/*
 * Toggles all game audio from an on-screen button. A press inside Sound_Btn arms the toggle, and a
 * release that is still inside it flips the static Sound flag, swaps this object's texture and
 * mutes or restores the AudioListener volume.
 */
using UnityEngine;

public class Sound_RS : MonoBehaviour 
	{

	public GUITexture Sound_Btn;
	public Texture Sound_Off_Texture;
	public Texture Sound_On_Texture;

	bool Is_SoundBtn;
	public static bool Sound;
		


	void Start () 
		{
		Sound = true;
		}
	
	
	void Update () 
		{
		if(Input.GetMouseButtonDown(0))
			{
			ButtonPressed(Input.mousePosition);
			}

		if(Input.GetMouseButtonUp(0))
			{
			ButtonReleased(Input.mousePosition);
			}
		}


	void ButtonPressed(Vector2 position)
		{
		if(Sound_Btn.GetScreenRect().Contains(position))
			{
			Is_SoundBtn = true;
			}
		}

	void ButtonReleased(Vector2 position)
		{
		if(Sound_Btn.GetScreenRect().Contains(position) && Is_SoundBtn ==true)
			{
			if(Sound == true)
				{
				Sound = false;
				guiTexture.texture = Sound_Off_Texture;
				 AudioListener.volume = 0;
				}
			else
				{
				Sound = true;
				guiTexture.texture = Sound_On_Texture;
				AudioListener.volume = 1;
				}
			}

		// This is cleared on every release, so each toggle needs a press that starts inside the
		// button.
		Is_SoundBtn = false;
		}

	}
