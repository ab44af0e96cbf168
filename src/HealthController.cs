/*
 * Counts entries into untagged trigger colliders, shrinks the HealthTexture bar in steps as the
 * count grows, and sets Is_OutOfGround on entering an OutOfGround trigger. GuiTextureSizer maps
 * sizes given on a 1280x800 page to screen pixels.
 */
using UnityEngine;

public class HealthController : MonoBehaviour {
	
	private float GUIPageWidth = 1280f;
	private float GUIPageHeight = 800f;
	
	
	public bool Is_OutOfGround;
	public int TempCounting ;
	
	/// <summary>
	/// Set in Awake, so it refers to whichever instance woke last.
	/// </summary>
	public static HealthController myScript;
	
	void Awake()
	{
		myScript = this;
	}
	
		
	private GUITexture HealthTexture;
	void Start () {
		GameObject healthObject = GameObject.Find("HealthTexture");
		if(healthObject != null)
		{
			HealthTexture = healthObject.GetComponent<GUITexture>();
		}
	}
	
	void Update () {
	}
	
	void OnTriggerEnter( Collider col)
	 {
		print("Hited On Trigger");
		// Only colliders left as Untagged add to hitCount.
		if(col.gameObject.tag == "Untagged" )
		{
			hitCount++;
			print ("Hit The car");
			// Checked from the highest threshold down: 5–9 hits give width 100, 10–14 give 50, and
			// 15 or more give 0 and send Rank6 to the object named Rank on every further hit.
			if(hitCount>=15)
			{
			GuiTextureSizer(HealthTexture,0f,20f);
			GameObject.Find("Rank").SendMessage("Rank6");
			}
			else if(hitCount>=10)
			{
			GuiTextureSizer(HealthTexture,50f,20f);
			}
			else if(hitCount>=5)
			{
			GuiTextureSizer(HealthTexture,100f,20f);
			}
		}
		
		// Checked separately, so one collider can match at most one of the two tags.
		if(col.tag == "OutOfGround")
		{
			Is_OutOfGround=true;
			TempCounting = 1;
			print (" Car Triggerd By OutOfGround  ");
		}
	 }
	
	/// <summary>
	/// Worked example: width 100 on a 1920-pixel-wide screen becomes 1920 * 100 / 1280 = 150
	/// pixels. A null texture leaves everything unchanged.
	/// </summary>
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight){
		if(GUITextureName == null)
		{
			return;
		}
		GUITextureName.pixelInset = new Rect(
			0,
			0,
			Screen.width * (GUITextureWidth/ GUIPageWidth),
			Screen.height * (GUITextureHeight/ GUIPageHeight));
	}
	
	private int hitCount = 0;
}
