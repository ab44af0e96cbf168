/*
 * Shows a loading screen while the level named by the static levelName streams in, then loads that
 * level. Start finds five caption textures, scales them from a 1280 by 800 layout to the screen
 * and starts a repeating counter. Update uses that counter to show one caption at a time. Update
 * also polls streaming progress, and at full progress it starts a one-second coroutine that loads
 * the level once.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

//this class is for the load scene
public class Loading : MonoBehaviour {
	
	//for GUI
	float GUIPageWidth = 1280f;
	float GUIPageHeight = 800f;
	private GUITexture loadTexture;
	public Texture2D wheelTexture;
	
	Rect wheelPosition;
	Vector2 wheelCenter;
	float angle = 10;
	Vector2 deltaPivot = Vector2.zero;
	private GUITexture loadingtext;

    public GUITexture LoadingTexture;
    public GUITexture loadingtxt;
    public GUITexture loadingtxt1;
    public GUITexture loadingtxt2;
    public GUITexture loadingtxt3;
    public GUITexture loadingtxt4;
    public int loadingcount;
	private float min;
	private GUITexture HealthTexture;
	private int hitCount;
	private bool loadStarted;

    // Use this for initialization
	public static string levelName = string.Empty;
    void Start()
    {
        // Each caption is looked up by object name, so objects with all five names must exist,
        // since GameObject.Find returns null otherwise; the lookups replace whatever the public
        // fields held.
        loadingtxt1 = GameObject.Find("loadingtxt1").guiTexture;
        GuiTextureSizer(loadingtxt1, 487, 43);

        loadingtxt2 = GameObject.Find("loadingtxt2").guiTexture;
        GuiTextureSizer(loadingtxt2, 487, 43);

        loadingtxt3 = GameObject.Find("loadingtxt3").guiTexture;
        GuiTextureSizer(loadingtxt3, 487, 43);

        loadingtxt4 = GameObject.Find("loadingtxt4").guiTexture;
        GuiTextureSizer(loadingtxt4, 487, 43);

        loadingtxt = GameObject.Find("loadingtxt").guiTexture;
        GuiTextureSizer(loadingtxt, 487, 43);

        // loadingmove runs at once and then every 0.25 seconds, advancing the counter that Update
        // turns into a caption.
        InvokeRepeating("loadingmove", 0, 0.25f);

        wheelPosition = new Rect(Screen.width / 2 - Screen.width / 16, Screen.height / 2.5f, Screen.width / 8f, Screen.width / 8f);
        wheelCenter = new Vector2(wheelPosition.x + wheelPosition.width * 0.5f, Screen.height - wheelPosition.y - wheelPosition.height * 0.5f);
		// LoadingTexture is not looked up here, so it must be assigned in the inspector.
		LoadingTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
    }

    void loadingmove()
    {
        loadingcount++;
    }
	// Update is called once per frame
    void Update()
    {
        angle += 100 * Time.deltaTime;

        float percent = Application.GetStreamProgressForLevel(Loading.levelName);
		if (min <= percent)
			min++;
        // loadStarted keeps the coroutine from starting again on later frames while progress stays
        // at 1.
        if (Application.GetStreamProgressForLevel(levelName) == 1 && !loadStarted) {
            loadStarted = true;
            StartCoroutine(wait());
        }

        // Exactly one caption is enabled for each count from 0 to 4.
        if (loadingcount == 0)
        {
			loadingtxt.enabled = true;
			loadingtxt1.enabled = false;
			loadingtxt2.enabled = false;
			loadingtxt3.enabled = false;
			loadingtxt4.enabled = false;
		}
		if (loadingcount == 1)
		{
			loadingtxt.enabled = false;
			loadingtxt1.enabled = true;
			loadingtxt2.enabled = false;
			loadingtxt3.enabled = false;
			loadingtxt4.enabled = false;
		}

		if (loadingcount == 2)
		{
			loadingtxt.enabled = false;
			loadingtxt1.enabled = false;
			loadingtxt2.enabled = true;
			loadingtxt3.enabled = false;
			loadingtxt4.enabled = false;
		}
		if (loadingcount == 3)
		{
			loadingtxt.enabled = false;
			loadingtxt1.enabled = false;
			loadingtxt2.enabled = false;
			loadingtxt3.enabled = true;
			loadingtxt4.enabled = false;
		}
		if (loadingcount == 4)
		{
			loadingtxt.enabled = false;
			loadingtxt1.enabled = false;
			loadingtxt2.enabled = false;
			loadingtxt3.enabled = false;
			loadingtxt4.enabled = true;
		}

		// Reset happens once the count passes caption 4, so the five captions cycle 0 to 4 at about a
		// quarter second each.
		if (loadingcount > 4)
		{
			loadingcount = 0;
		}
    }

  
    void OnGUI()
	{
	}
   
    IEnumerator wait() {
        yield return new WaitForSeconds(1);
		Application.LoadLevel(levelName);
    }
    /// <summary>
    /// A size on the 1280 by 800 page scales to this screen, so on 1920 by 1080 the 487 by 43
    /// caption becomes 730.5 by 58.05 pixels at offset 0,0.
    /// </summary>
    void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		GUITextureName.pixelInset = new Rect(0,0,Screen.width*(GUITextureWidth/GUIPageWidth), Screen.height*(GUITextureHeight/GUIPageHeight));
	}

}
