/*
 * Builds a fresh engine scene of named game objects, GUI textures and the car, then acts as a
 * player's finger. Build resets EngineHost and creates the objects in an order that matters: the
 * accel texture must exist before BuildCar looks it up, and the rank panels are filled before they
 * are hidden. Inlevelrank's texture fields are filled by reflection from two name lists, and the
 * car's MotorControl is wired by hand. Touch and Tap turn a GUITexture's screen rectangle into
 * mouse input that the next EngineHost frame reads.
 */
using UnityEngine;

/// <summary>
/// The host's part for the race level: builds what the level file and Unity's inspector would hold, out
/// of game objects that carry the real scripts, and touches the screen as a player would.
/// </summary>
public static class RaceScene
{
	/// <summary>
	/// Each name must match a public field of Inlevelrank, because GetField returns null for any
	/// other name and SetValue on null throws; the texture's object is given the same name.
	/// </summary>
	static readonly string[] CompletePanelTextures = { "Panel_Lc", "Btn_Next", "Btn_Replay", "Btn_Home", "Btn_Ach", "Btn_Lb", "Btn_Fb", "Btn_Mg", "RankNum_1", "RankNum_2", "RankNum_3" };
	static readonly string[] FailPanelTextures = { "Panel_Lf", "Ttl_Lf", "Btn_Home_Lf", "Btn_Retry_Lf", "Btn_Mg_Lf", "Num_4", "Num_5" };

	/// <summary>
	/// Clears the engine, builds the race scene and returns the car.
	/// </summary>
	public static GameObject Build()
	{
		// Reset runs first so that earlier objects, time, input and PlayerPrefs are gone and the
		// screen is 1280x800, the size that the GUI positions below are scaled by.
		EngineHost.Reset();
		new GameObject("Scene");
		new GameObject("pausepage");
		new GameObject("ScoreHandler").AddComponent<ScoreHandler>();
		new GameObject("TestTimer").AddComponent<TestTimer>();
		new GameObject("_GameCamera").AddComponent<Camera>();
		new GameObject("Camera").AddComponent<Camera>().enabled = false;
		// Positions are viewport fractions plus the pixel inset, so on the 1280x800 screen this
		// texture spans x from 25.6 to 175.6 and y from 760 to 780.
		Gui("HealthTexture", 0.02f, 0.95f, null).pixelInset = new Rect(0, 0, 150, 20);
		// BuildCar reads this texture back through GameObject.Find("accel"), so accel has to be
		// built before the car.
		Gui("accel", 0.88f, 0.05f, null).texture = new Texture { name = "pedal_throttle" };
		Gui("cam", 0.02f, 0.85f, null);
		Gui("pause", 0.92f, 0.88f, null);
		Gui("recover", 0.02f, 0.7f, null).pixelInset = new Rect(0, 0, 80, 80);
		BuildRank();
		return BuildCar();
	}

	static void BuildRank()
	{
		GameObject complete = new GameObject("LevelCompletePanel");
		foreach (string name in new[] { "lmoney", "time", "bonus" })
			Child(name, complete.transform, Vector3.zero).AddComponent<GUIText>().text = "0";
		GameObject fail = new GameObject("LevelFailPanel");
		GameObject rank = new GameObject("Rank");
		rank.AddComponent<AudioSource>();
		Inlevelrank r = rank.AddComponent<Inlevelrank>();
		foreach (string name in CompletePanelTextures)
			typeof(Inlevelrank).GetField(name).SetValue(r, Gui(name, 0f, 0f, complete.transform));
		foreach (string name in FailPanelTextures)
			typeof(Inlevelrank).GetField(name).SetValue(r, Gui(name, 0f, 0f, fail.transform));
		r.Btn_Ach.transform.position = new Vector3(0.22f, 0.62f, 10f);
		r.Btn_Lb.transform.position = new Vector3(0.3f, 0.62f, 10f);
		r.Btn_Fb.transform.position = new Vector3(0.7f, 0.62f, 10f);
		r.Ttl_Lf.transform.position = new Vector3(0.39f, 0.6f, 4f);
		r.Num_5.transform.position = new Vector3(0.46f, 0.48f, 4f);
		r.one = r.RankNum_1;
		r.two = r.RankNum_2;
		r.three = r.RankNum_3;
		r.one.gameObject.SetActive(false);
		r.two.gameObject.SetActive(false);
		r.three.gameObject.SetActive(false);
		r.LevelCompletePanel = complete;
		r.LevelFailPanel = fail;
		r.SpeedMeter = new GameObject("SpeedMeter");
		r.SpeedMeter1 = Gui("SpeedMeter1", 0.4f, 0.02f, null);
		r.nextno = 4;
		// The panels are deactivated only after every child and Inlevelrank field under them is
		// wired, so everything under them starts hidden.
		complete.SetActive(false);
		fail.SetActive(false);
	}

	static GameObject BuildCar()
	{
		GameObject car = new GameObject("Car");
		car.tag = "Player";
		car.AddComponent<Rigidbody>();
		car.AddComponent<AudioSource>();
		GameObject backfire = Child("Backfire", car.transform, new Vector3(0f, 0.5f, -2f));
		backfire.SetActive(false);
		MotorControl motor = car.AddComponent<MotorControl>();
		motor.axleFront = Child("AxleFront", car.transform, new Vector3(0f, 0.5f, 1.5f)).transform;
		motor.axlelBack = Child("AxleBack", car.transform, new Vector3(0f, 0.5f, -1.5f)).transform;
		motor.wheelFront = Child("WheelFront", motor.axleFront, new Vector3(0f, 0.5f, 1.5f)).transform;
		motor.wheelBack = Child("WheelBack", motor.axlelBack, new Vector3(0f, 0.5f, -1.5f)).transform;
		motor.switchGear = Child("SwitchGear", car.transform, Vector3.zero).AddComponent<AudioSource>();
		motor.backfire = backfire;
		motor.wheelDrive = JWheelDrive.All;
		motor.taccel = 1f;
		motor.Accel_Up = GameObject.Find("accel").GetComponent<GUITexture>().texture;
		motor.Accel_Down = new Texture { name = "pedal_throttle_down" };
		car.AddComponent<MotorGUI>();
		car.AddComponent<HealthController>();
		return car;
	}

	static GameObject Child(string name, Transform parent, Vector3 position)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = position;
		return go;
	}

	static GUITexture Gui(string name, float x, float y, Transform parent)
	{
		return Child(name, parent, new Vector3(x, y, 0f)).AddComponent<GUITexture>();
	}

	/// <summary>
	/// Puts the finger on the middle of the button and holds it, or lifts it there.
	/// </summary>
	public static void Touch(GUITexture button, bool held)
	{
		// A texture with no inset gives a zero-size rect, so the finger lands on its corner; for
		// accel at 0.88, 0.05 that is pixel 1126.4, 40.
		Rect r = button.GetScreenRect();
		Input.mousePosition = new Vector3(r.x + r.width / 2f, r.y + r.height / 2f, 0f);
		Input.SetMouseButton(held);
	}

	/// <summary>
	/// Presses and releases the button, one frame each.
	/// </summary>
	public static void Tap(GUITexture button)
	{
		// The press edge lasts the first frame and the release edge the second, because each frame
		// ends by clearing both edges.
		Touch(button, true);
		EngineHost.Frame(1f / 60f);
		Touch(button, false);
		EngineHost.Frame(1f / 60f);
	}
}
