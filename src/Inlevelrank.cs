/*
 * Drives the end-of-level screens of a race. Start sizes and places the level-complete and
 * level-fail panels, and Update turns mouse presses into button actions that load scenes, open a
 * store search or share. Each RankN coroutine sets the static bonus, waits two seconds, shows a
 * panel, and calls LevelCompleted or LevelFailed; Rank1 to Rank5 also switch the music to a result
 * sound first. Those two methods stop play and schedule an ad call. The coroutines then message
 * ScoreHandler.AddTotalScore, which reads the bonus, so the bonus must be set before that message.
 * Level and vehicle unlocks are stored in PlayerPrefs under gameEnum keys.
 */
using System;
using System.Collections;
using UnityEngine;
using Easyflow;

public class Inlevelrank : MonoBehaviour
{
	public GameObject scene;
	public AudioClip audiocomp;
	public AudioClip button;
	/// <summary>
	/// Set by Rank1 to Rank3 to Menu_GUI.LevelNum + 1 and compared with the stored count of
	/// unlocked levels.
	/// </summary>
	public int nextlevel;
	/// <summary>
	/// Set from the scene, not here; the number of the level opened after this one. LevelCompleted
	/// and UnLockVehicles read it.
	/// </summary>
	public int nextno;

	
	GameObject scorehandler;
	/// <summary>
	/// Static so that ScoreHandler can read it without a reference: 2000, 1500 or 1000 for ranks
	/// one to three, and 0 for the failing ranks.
	/// </summary>
	public static int bonus;

	
	public GameObject LevelCompletePanel;

	public GameObject LevelFailPanel;
	
	public bool lfailed;
	
	public bool lcomp;

	GUITexture trackfailed;
	GUITexture four;
	GUITexture five;
	GUITexture fmore;
	GUITexture fretry;
	
	GUITexture upbar;

	GUITexture downbar;

	GUITexture trackcomplete;
	GUITexture completebg;
	GUITexture yellowbar;
	GUITexture scorebg;
	public GUITexture one;
	public GUITexture two;
	public GUITexture three;
	GUITexture more;
	GUITexture retry;
	GUITexture next;
	GUITexture fb;
	GUITexture leader;
	GUITexture achv;
	
	GUIText lcscore;
	GUIText lctime;
	GUIText lcbonus;
	GUIText fscore;
	GUIText ftime;

	public GUITexture Btn_Home_Lf;
	public GUITexture Btn_Retry_Lf;
	public GUITexture Btn_Mg_Lf;
	public GUITexture Panel_Lf;
	public GUITexture Ttl_Lf;
	public GUITexture Num_4;
	public GUITexture Num_5;



	public GUITexture Panel_Lc;
	public GUITexture Btn_Next;
	public GUITexture Btn_Replay;
	public GUITexture Btn_Home;
	public GUITexture Btn_Ach;
	public GUITexture Btn_Lb;
	public GUITexture Btn_Fb;
	public GUITexture Btn_Mg;
	public GUITexture RankNum_1;
	public GUITexture RankNum_2;
	public GUITexture RankNum_3;
	

	/// <summary>
	/// Press flags: a button acts only when both the press and the release land inside it.
	/// ButtonPressed sets the flag and ButtonReleased checks it.
	/// </summary>
	bool Is_Btn_Next = false;
	
	bool Is_Btn_Replay = false;
	
	bool Is_Btn_Home = false;
	
	bool Is_Btn_Ach = false;
	
	bool Is_Btn_Lb = false;
	
	bool Is_Btn_Fb = false;
	
	bool Is_Btn_Mg = false;
	
	bool Is_Btn_Hm_Lf = false;
	
	bool Is_Btn_Rply_Lf = false;
	
	bool Is_Btn_Mg_Lf = false;
	

	/// <summary>
	/// Reference layout size; the sizes passed to GuiTextureSizer are in these units and are scaled
	/// to the real screen.
	/// </summary>
	private float GUIPageWidth = 1280f;
	
	private float GUIPageHeight = 800f;

	/// <summary>
	/// Set in Start to the running instance.
	/// </summary>
	public static Inlevelrank myScript = null;

	public GameObject SpeedMeter;

	public GUITexture SpeedMeter1;

	public AudioClip PlayAreaSound;

	public AudioClip LevelCompSound;

	public AudioClip LevelFailSound;

	/// <summary>
	/// Set true by both LevelCompleted and LevelFailed once the level has ended.
	/// </summary>
	public bool Is_GameStop = false;

	GUITexture homeGui;

	void Awake()
	{
		// Hidden during play; Ad_LvlCmplt_RunAction shows it again on Android after a completed
		// level.
		IGamesAdsManager.Instance.HideGplus();
	}

	void Start()
	{
		myScript = this;



		// Looping background track; the Rank coroutines and the Next button replace this clip.
		audio.clip = PlayAreaSound;
		audio.Play ();
		audio.loop = true;

		scene = GameObject.Find("Scene");

		scorehandler = GameObject.Find("ScoreHandler");



		GuiTextureSizer(Btn_Home_Lf, 268f, 64f);

		GuiTextureSizer(Btn_Retry_Lf, 268f, 64f);

		GuiTextureSizer(Btn_Mg_Lf, 268f, 64f);

		GuiTextureSizer(Panel_Lf, 740f, 444f);

		GuiTextureSizer(Ttl_Lf, 280f, 40f);

		GuiTextureSizer(Num_4, 120f, 108f);

		GuiTextureSizer(Num_5, 120f, 108f);



		GuiTextureSizer(Panel_Lc, 740f, 444f);

		GuiTextureSizer(Btn_Next, 268f, 64f);

		GuiTextureSizer(Btn_Home, 268f, 64f);

		GuiTextureSizer(Btn_Replay, 268f, 64f);

		GuiTextureSizer(Btn_Ach, 88f, 64f);

		GuiTextureSizer(Btn_Lb, 88f, 64f);

		GuiTextureSizer(Btn_Mg, 268f, 64f);

		GuiTextureSizer(Btn_Fb, 72f, 72f);

		GuiTextureSizer(RankNum_1, 400f, 200f);

		GuiTextureSizer(RankNum_2, 400f, 200f);

		GuiTextureSizer(RankNum_3, 400f, 200f);

		// x and y are screen fractions from the lower left, and z sets drawing order. The buttons
		// at z 10 draw over the panel at z 2.
		Panel_Lc.transform.position = new Vector3(0.21f, 0.2f, 2f);
		Btn_Replay.transform.position = new Vector3(0.39f, 0.1f, 10f);
		Btn_Home.transform.position = new Vector3(0.16f, 0.1f, 10f);
		Btn_Mg.transform.position = new Vector3(0.62f, 0.1f, 10f);
		Btn_Next.transform.position = new Vector3(0.39f, 0.26f, 10f);
		RankNum_1.transform.position = new Vector3(0.34f, 0.41f, 10f);
		RankNum_2.transform.position = new Vector3(0.34f, 0.41f, 10f);
		RankNum_3.transform.position = new Vector3(0.34f, 0.41f, 10f);






		Panel_Lf.transform.position = new Vector3(0.21f, 0.22f, 2f);

		Btn_Retry_Lf.transform.position = new Vector3(0.4f, 0.35f, 4f);

		Btn_Home_Lf.transform.position = new Vector3(0.22f, 0.25f, 4f);

		Btn_Mg_Lf.transform.position = new Vector3(0.57f, 0.25f, 4f);

		Num_4.transform.position = new Vector3(0.46f, 0.48f, 4f);


		// Runs on every level start from nextno, not only on completion.
		UnLockVehicles();

	}

	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		// Width and height scale by screen over reference size. For example, 268 by 64 on a 1920
		// by 1200 screen gives 1920 × 268 / 1280 = 402 by 1200 × 64 / 800 = 96 pixels. The zero
		// origin starts the inset at the transform's point.
		GUITextureName.pixelInset = new Rect(0f, 0f, Screen.width * (GUITextureWidth / GUIPageWidth), Screen.height * (GUITextureHeight / GUIPageHeight));
	}

	
	
	/// <summary>
	/// Starts Rank5 by name, so it could be stopped with StopCoroutine("Rank5").
	/// </summary>
	void MakeLevelFail()
	{
		StartCoroutine("Rank5");
	}
	
	
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0))
			ButtonPressed(Input.mousePosition);

		if (Input.GetMouseButtonUp(0))
			ButtonReleased(Input.mousePosition);
	}

	void ButtonPressed(Vector2 position)
	{
		// Each test is a separate if, so one press can flag several buttons when their rectangles
		// overlap.
		if (Btn_Next.GetScreenRect().Contains(position)) 
		{
			print("Btn_Next is Pressed");
			
			Is_Btn_Next = true;
		}
		
		
		
		if (Btn_Replay.GetScreenRect().Contains(position)) 
		{
			print("Btn_Replay is Pressed");
			
			Is_Btn_Replay = true;
		}
		
		
		
		if (Btn_Home.GetScreenRect().Contains(position)) 
		{
			print("Btn_Home is Pressed");
			
			Is_Btn_Home = true;
		}
		
		
		if (Btn_Lb.GetScreenRect().Contains(position)) 
		{
			print("Btn_Home is Pressed");
			
			Is_Btn_Lb = true;
		}
		
		
		if (Btn_Mg.GetScreenRect().Contains(position)) 
		{
			print("Btn_Mg is Pressed");
			
			Is_Btn_Mg = true;
		}
		
		
		if (Btn_Ach.GetScreenRect().Contains(position)) 
		{
			print("Btn_Ach is Pressed");
			
			Is_Btn_Ach = true;
		}
		
		
		if (Btn_Fb.GetScreenRect().Contains(position)) 
		{
			print("Btn_Fb is Pressed");
			
			Is_Btn_Fb = true;
		}
		
		if (Btn_Home_Lf.GetScreenRect().Contains(position)) 
		{
			print("Btn_Home_Lf is Pressed");
			
			Is_Btn_Hm_Lf = true;
		}
		

		if (Btn_Retry_Lf.GetScreenRect().Contains(position)) 
		{
			print("Btn_Retry_Lf is Pressed");
			
			Is_Btn_Rply_Lf = true;
		}
		
		
		if (Btn_Mg_Lf.GetScreenRect().Contains(position)) 
		{
			print("Btn_Mg_Lf is Pressed");
			
			Is_Btn_Mg_Lf = true;
		}
	}
	
	
	
	void ButtonReleased (Vector2 position)
	{
		// A drag that starts off the button and ends on it does nothing, because the press flag
		// was never set.
		if (Btn_Next.GetScreenRect().Contains(position) && Is_Btn_Next) 
		{
			print("Btn_Next is Released");

			audio.clip = button;
			audio.Play ();

			// Tells the menu that it was reached from a completed level. This path loads the menu
			// scene directly, without the loading scene.
			Menu_GUI.IsFromLevelComp = true;
			
			Application.LoadLevel ("Menu_OffRoad");
			Debug.Log("next level");
			Is_Btn_Next = false;
		}
		
		
		
		if (Btn_Replay.GetScreenRect().Contains(position) && Is_Btn_Replay) 
		{
			print("Btn_Replay is Released");
			
			// Reloads the current scene by index directly. Retry on the fail panel goes through
			// LoadingScene instead.
			Application.LoadLevel(Application.loadedLevel);
			
			Is_Btn_Replay = false;
		}
		
		
		
		if (Btn_Home.GetScreenRect().Contains(position) && Is_Btn_Home) 
		{
			print("Btn_Home is Released");
			
			// The target scene name is handed over through the static Loading.levelName before
			// LoadingScene is loaded.
			Loading.levelName = "Menu_OffRoad";
			
			Application.LoadLevel("LoadingScene");
			
			Is_Btn_Home = false;
		}
		
		
		
		
		if (Btn_Mg.GetScreenRect().Contains(position) && Is_Btn_Mg) 
		{
			print("Btn_Mg is Released");
			
			Application.OpenURL("market://search?q=pub:Sample Studio Publisher");
			
			Is_Btn_Mg = false;
		}
		
		
		
		
		if (Btn_Fb.GetScreenRect().Contains(position) && Is_Btn_Fb) 
		{
			print("Btn_Fb is Released");

			IGamesAdsManager.Instance.Share();

			Is_Btn_Fb = false;
		}




		// Every complete-panel flag is cleared after any release, so a press only counts for the
		// release that directly follows it.
		Is_Btn_Lb = false;
		
		Is_Btn_Mg = false;
		
		Is_Btn_Ach = false;
		
		Is_Btn_Fb = false;
		
		Is_Btn_Home = false;
		
		Is_Btn_Next = false;
		
		Is_Btn_Replay = false;
		
		
		

		// The fail-panel buttons follow the same press-then-release pattern, with their flags
		// cleared at the end.
		if (Btn_Home_Lf.GetScreenRect().Contains(position) && Is_Btn_Hm_Lf) 
		{
			Loading.levelName = "Menu_OffRoad";
			
			Application.LoadLevel("LoadingScene");
			
			Is_Btn_Hm_Lf = false;
		}
		
		
		
		if (Btn_Retry_Lf.GetScreenRect().Contains(position) && Is_Btn_Rply_Lf) 
		{
			print("Btn_Home_Lf is Released");
			
			Loading.levelName = Application.loadedLevelName;
			Application.LoadLevel("LoadingScene");
			
			Is_Btn_Rply_Lf = false;
		}
		
		
		if (Btn_Mg_Lf.GetScreenRect().Contains(position) && Is_Btn_Mg_Lf) 
		{
			print("Btn_Mg_Lf is Released");
			
			Application.OpenURL("market://search?q=pub:Sample Studio Publisher");
			
			Is_Btn_Mg_Lf = false;
		}
		
		
		
		Is_Btn_Mg_Lf = false;
		
		Is_Btn_Rply_Lf = false;
		
		Is_Btn_Hm_Lf = false;
	}

	
	
	void LevelCompleted()
	{
		// The text objects are found by name only when the level completes.
		lcscore = GameObject.Find ("lmoney").guiText;
		
		lctime = GameObject.Find ("time").guiText;
		
		lcbonus = GameObject.Find ("bonus").guiText;
		

		if (lcscore)
		{
			// Font size follows screen width; a 1280-pixel-wide screen gives 40.
			lcscore.fontSize = Screen.width / 32;
		}


		
		lctime.fontSize = Screen.width / 32;
		
		lcbonus.fontSize = Screen.width / 32;
		
		lcomp = true;
		
		// nextno is copied into the menu statics so the menus open on the next level.
		impmenu.levelstoopen = nextno;
		
		BikeSelection.levelselected = nextno;
		
		print ("NextNo :" + nextno);
		
		// Math.Max keeps the stored count from going down when an earlier level is replayed. For
		// example, with 6 stored and nextno 4, the value stays 6.
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, Math.Max(nextno, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)));
		
		impmenu.LevelNum = nextno;
		
		// int.Parse throws a FormatException if the score text is not a whole number.
		int levelScore = int.Parse(lcscore.text);
		

		Is_GameStop = true;
		// Invoke calls the method by name after one second, so the string must match the method
		// name.
		Invoke("Ad_LvlCmplt_RunAction",1.0f);
		
	}

	void Ad_LvlCmplt_RunAction()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			// The full-screen ad is shown only once TestTimer.time1 has reached 60, and the timer
			// is then reset.
			if(TestTimer.time1 >= 60)
			{
				IGamesAdsManager.Instance.ShowAppodeal();
				TestTimer.instance.ResetTimer();
			}
			IGamesAdsManager.Instance.ShowGplus();
			print ("Ad_LvlCmplt_RunAction is Calling In Mobile");
		}
		else
			print ("Ad_LvlCmplt_RunAction is Calling But You Dont Have Device!!!");
	}
	
	
	
	void LevelFailed()
	{
		lfailed = true;
		
		Is_GameStop = true;

		// The fail ad is scheduled 0.7 seconds after the fail panel appears.
		Invoke("Ad_LeveFail_RunAction",0.7f);
	}
	
	
	void Ad_LeveFail_RunAction()
	{
		if (Application.platform == RuntimePlatform.Android)
		{
			IGamesAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
			print ("Ad_LeveFail_RunAction is Calling In Mobile");
		}
		else
			print ("Ad_LeveFail_RunAction is Calling But You Dont Have Device!!!");
	}
	
	
	
	/// <summary>
	/// Everything before the yield runs as soon as the coroutine starts; the panel, unlocks and
	/// score come two seconds later. The bonus is set before AddTotalScore reads it.
	/// </summary>
	IEnumerator Rank1()
	{
		audio.clip = LevelCompSound;
		
		audio.Play ();
		
		audio.loop = true;
		
		bonus = 2000;
		yield return new WaitForSeconds (2f);
		
		if (LevelCompletePanel)
		{
			LevelCompletePanel.gameObject.SetActive(true);
		}
		LevelCompleted();
		one.guiTexture.gameObject.SetActive(true);
		scorehandler.gameObject.SendMessage("AddTotalScore");
		
		nextlevel = Menu_GUI.LevelNum + 1;
		
		
		
		// This runs after LevelCompleted has already stored max(nextno, stored). For example, with
		// LevelNum 4 and 4 stored, nextlevel is 5, so the stored count becomes 5.
		if (nextlevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);		
		}
		
		Debug.Log("level unlocked in rank1" + PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		
		// Both speedometer objects are hidden once the result is shown.
		SpeedMeter.gameObject.SetActive(false);
		
		SpeedMeter1.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Same steps as Rank1, with a bonus of 1500 and the second rank image.
	/// </summary>
	IEnumerator Rank2()
	{
		audio.clip = LevelCompSound;
		
		audio.Play ();
		
		audio.loop = true;
		
		bonus = 1500;
		yield return new WaitForSeconds (2f);
		
		if (LevelCompletePanel)
		{
			LevelCompletePanel.gameObject.SetActive(true);
		}
		LevelCompleted();
		two.guiTexture.gameObject.SetActive(true);
		scorehandler.gameObject.SendMessage("AddTotalScore");
		
		nextlevel = Menu_GUI.LevelNum + 1;
		
		
		
		if (nextlevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);		
		}
		
		Debug.Log("level unlocked in rank1" + PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		
		SpeedMeter.gameObject.SetActive(false);
		
		SpeedMeter1.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Same steps as Rank1, with a bonus of 1000 and the third rank image.
	/// </summary>
	IEnumerator Rank3()
	{
		audio.clip = LevelCompSound;
		
		audio.Play ();
		
		audio.loop = true;
		
		bonus = 1000;
		yield return new WaitForSeconds (2f);
		
		if (LevelCompletePanel)
		{
			LevelCompletePanel.gameObject.SetActive(true);
		}
		LevelCompleted();
		three.guiTexture.gameObject.SetActive(true);
		scorehandler.gameObject.SendMessage("AddTotalScore");
		
		nextlevel = Menu_GUI.LevelNum + 1;
		
		
		
		if (nextlevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) + 1);		
		}
		
		Debug.Log("level unlocked in rank1" + PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		
		SpeedMeter.gameObject.SetActive(false);
		
		SpeedMeter1.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Fail result showing the Num_4 image. The bonus of 0 means AddTotalScore adds only the level
	/// score.
	/// </summary>
	IEnumerator Rank4()
	{
		audio.clip = LevelFailSound;
		
		audio.Play ();
		
		audio.loop = true;
		
		bonus = 0;
		yield return new WaitForSeconds (2f);
		
		LevelFailPanel.gameObject.SetActive(true);
		LevelFailed();
		Num_4.guiTexture.enabled = true;
		Num_5.guiTexture.enabled = false;
		scorehandler.gameObject.SendMessage("AddTotalScore");
	
		SpeedMeter.gameObject.SetActive(false);
		
		SpeedMeter1.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Started by MakeLevelFail. It mirrors Rank4 but shows the Num_5 image instead.
	/// </summary>
	IEnumerator Rank5()
	{
		audio.clip = LevelFailSound;
		
		audio.Play ();
		
		audio.loop = true;
		
		bonus = 0;
		yield return new WaitForSeconds (2f);
		
		if (LevelFailPanel)
		{
			LevelFailPanel.gameObject.SetActive(true);
		}
		LevelFailed();
		Num_4.guiTexture.enabled = false;
		Num_5.guiTexture.enabled = true;
		scorehandler.gameObject.SendMessage("AddTotalScore");
		
		SpeedMeter.gameObject.SetActive(false);
		
		SpeedMeter1.gameObject.SetActive(false);
	}
	
	
	
	/// <summary>
	/// Fail result that keeps the current music, shows no number image and leaves the speedometers
	/// visible.
	/// </summary>
	IEnumerator Rank6()
	{
		bonus = 0;
		yield return new WaitForSeconds (2f);
		
		if (LevelFailPanel)
		{
			LevelFailPanel.gameObject.SetActive(true);
		}
		LevelFailed();
		scorehandler.gameObject.SendMessage("AddTotalScore");
		
	}
	
	
	
	/// <summary>
	/// Thresholds add up; for example, nextno 6 marks both truck 2 and truck 3. Flags are only ever
	/// set to "true" here, never cleared.
	/// </summary>
	void UnLockVehicles()
	{
		if (nextno >= 3)
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked, "true");
			print("Truck 2 UnLocked!!!");
		}
		
		
		if (nextno >= 5)
		{
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked, "true");
			print("Truck 3 UnLocked!!!");
		}
		
		
		if (nextno >= 7)
		{
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked, "true");
			print("Truck 4 UnLocked!!!");
		}
		
		
		if (nextno >= 9)
		{
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked, "true");
			print("Truck 5 UnLocked!!!");
		}
	}
	
	
}
