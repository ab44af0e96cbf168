using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The example's race scene, driven as a player would: touches, triggers and messages.
/// Each test starts 4.1 s into the race, when the controls and the pause button are awake.
/// </summary>
public class RaceTests
{
	readonly GameObject car;
	readonly MotorControl motor;
	readonly Inlevelrank rank;

	public RaceTests()
	{
		ScoreHandler.totalscore = 0;
		Menu_GUI.LevelNum = 0;
		Menu_GUI.IsFromLevelComp = false;
		Loading.levelName = string.Empty;
		car = RaceScene.Build();
		motor = car.GetComponent<MotorControl>();
		rank = GameObject.Find("Rank").GetComponent<Inlevelrank>();
		EngineHost.Run(4.1f);
	}

	static GUITexture Hud(string name)
	{
		return GameObject.Find(name).GetComponent<GUITexture>();
	}

	internal static bool Near(Vector3 a, Vector3 b)
	{
		return Vector3.Distance(a, b) < 0.01f;
	}

	internal static string Output(Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter();
		Console.SetOut(output);
		try { action(); } finally { Console.SetOut(console); }
		return output.ToString();
	}

	[Fact]
	public void AccelTouchSetsThrottleAndPressedTextureUntilReleased()
	{
		RaceScene.Touch(Hud("accel"), true);
		EngineHost.Frame(1f / 60f);
		Assert.Equal(1f, motor.accel);
		Assert.Equal("pedal_throttle_down", Hud("accel").texture.name);

		RaceScene.Touch(Hud("accel"), false);
		EngineHost.Frame(1f / 60f);
		Assert.Equal(0f, motor.accel);
		Assert.Equal("pedal_throttle", Hud("accel").texture.name);
	}

	[Fact]
	public void AccelTouchIsIgnoredUntilTheCarMayMove()
	{
		RaceScene.Build();
		EngineHost.Run(2f);
		RaceScene.Touch(Hud("accel"), true);
		EngineHost.Frame(1f / 60f);
		Assert.Equal(0f, GameObject.Find("Car").GetComponent<MotorControl>().accel);
	}

	[Fact]
	public void FixedUpdateDrivesTheWheelsSteersAndShiftsUp()
	{
		RaceScene.Touch(Hud("accel"), true);
		Input.SetAxis("Horizontal", 1f);
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, 0f, 10f);
		WheelCollider[] wheels = car.GetComponentsInChildren<WheelCollider>();
		for (int i = 0; i < 60; i++)
		{
			foreach (WheelCollider w in wheels)
				w.rpm = 400f;
			EngineHost.Frame(1f / 60f);
		}

		Assert.Equal(46f, motor.speed, 3);
		Assert.True(wheels[0].steerAngle > 0f);
		Assert.Equal(0f, wheels[1].steerAngle);
		Assert.True(wheels[0].motorTorque > 0f && wheels[1].motorTorque > 0f);
		Assert.InRange(motor.motorRPM, 400f * motor.gears[2], 400f * motor.gears[1]);
		Assert.Equal(2, motor.currentGear);
		Assert.True(motor.switchGear.isPlaying);
	}

	[Fact]
	public void ManualShiftsWaitForTheShiftDelayAndStayInTheGearRange()
	{
		motor.automatic = false;
		Action<KeyCode> press = key =>
		{
			Input.SetKey(key, true);
			EngineHost.Frame(1f / 60f);
			Input.SetKey(key, false);
		};
		press(KeyCode.PageUp);
		press(KeyCode.PageUp);
		Assert.Equal(2, motor.currentGear);

		for (int i = 0; i < 5; i++)
		{
			EngineHost.Run(1.1f);
			press(KeyCode.PageUp);
		}
		Assert.Equal(motor.gears.Length - 1, motor.currentGear);

		for (int i = 0; i < 7; i++)
		{
			EngineHost.Run(0.2f);
			press(KeyCode.PageDown);
		}
		Assert.Equal(0, motor.currentGear);
	}

	[Fact]
	public void CoinScoresAndComesBackAfterTenSeconds()
	{
		GameObject coin = new GameObject("Coin");
		coin.tag = "coin";
		car.SendMessage("OnTriggerEnter", coin.AddComponent<Collider>());
		EngineHost.Frame(1f / 60f);
		Assert.False(coin.activeSelf);
		Assert.Equal(100, ScoreHandler.score);
		Assert.NotNull(GameObject.Find("sound(Clone)"));

		EngineHost.Run(10.1f);
		Assert.True(coin.activeSelf);
	}

	[Fact]
	public void BoosterBoostsWithBackfireForFiveSeconds()
	{
		GameObject booster = new GameObject("Booster");
		booster.tag = "booster";
		car.SendMessage("OnTriggerEnter", booster.AddComponent<Collider>());
		EngineHost.Run(4.9f);
		Assert.True(motor.boost);
		Assert.True(motor.backfire.activeSelf);

		EngineHost.Run(0.2f);
		Assert.False(motor.boost);
		Assert.False(motor.backfire.activeSelf);

		// A second booster within ten seconds boosts for its own full five seconds.
		car.SendMessage("OnTriggerEnter", new GameObject("Booster2") { tag = "booster" }.AddComponent<Collider>());
		EngineHost.Run(4.9f);
		Assert.True(motor.boost);
		EngineHost.Run(0.2f);
		Assert.False(motor.boost);
	}

	[Fact]
	public void HudButtonsSwapCamerasRecoverAndPause()
	{
		RaceScene.Tap(Hud("cam"));
		Assert.False(GameObject.Find("_GameCamera").GetComponent<Camera>().enabled);
		Assert.True(GameObject.Find("Camera").GetComponent<Camera>().enabled);

		car.transform.position = new Vector3(5f, 0f, 3f);
		car.transform.eulerAngles = new Vector3(0f, 90f, 120f);
		car.GetComponent<Rigidbody>().velocity = new Vector3(0f, -3f, 4f);
		RaceScene.Tap(Hud("recover"));
		Assert.True(Near(car.transform.position, new Vector3(5f, 1f, 3f)));
		Assert.True(Near(car.transform.eulerAngles, new Vector3(0f, 90f, 0f)));
		Assert.True(Near(car.GetComponent<Rigidbody>().velocity, Vector3.zero));

		RaceScene.Tap(Hud("pause"));
		Assert.Equal(0f, Time.timeScale);
		Assert.NotNull(GameObject.Find("pausepage"));
		RaceScene.Tap(Hud("recover"));
		Assert.True(Near(car.transform.position, new Vector3(5f, 1f, 3f)));
	}

	[Fact]
	public void PauseWaitsFourSeconds()
	{
		RaceScene.Build();
		EngineHost.Run(3.5f);
		RaceScene.Tap(Hud("pause"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void HitsShrinkTheHealthBarAndTheFifteenthFailsTheLevel()
	{
		Collider rock = new GameObject("Rock").AddComponent<Collider>();
		float[] widths = new float[15];
		for (int i = 0; i < 15; i++)
		{
			car.SendMessage("OnTriggerEnter", rock);
			widths[i] = Hud("HealthTexture").pixelInset.width;
		}
		Assert.Equal(new float[] { 150, 150, 150, 150, 100, 100, 100, 100, 100, 50, 50, 50, 50, 50, 0 }, widths);

		EngineHost.Run(2.1f);
		Assert.NotNull(GameObject.Find("LevelFailPanel"));
		Assert.True(rank.lfailed);
		Assert.True(rank.SpeedMeter.activeSelf);
	}

	[Fact]
	public void LeavingTheTrackRecoversTheCar()
	{
		GameObject edge = new GameObject("Edge");
		edge.tag = "OutOfGround";
		car.transform.position = new Vector3(0f, -4f, 0f);
		car.SendMessage("OnTriggerEnter", edge.AddComponent<Collider>());
		EngineHost.Frame(1f / 60f);
		Assert.True(Near(car.transform.position, new Vector3(0f, -3f, 0f)));
		Assert.False(HealthController.myScript.Is_OutOfGround);
		Assert.Equal(2, HealthController.myScript.TempCounting);
	}

	[Theory]
	[InlineData("Rank1", 2000)]
	[InlineData("Rank2", 1500)]
	[InlineData("Rank3", 1000)]
	public void PodiumShowsTheCompletePanelAndAddsTheBonus(string place, int bonus)
	{
		ScoreHandler.score = 700;
		rank.gameObject.SendMessage(place);
		EngineHost.Run(1.9f);
		Assert.Null(GameObject.Find("LevelCompletePanel"));

		EngineHost.Run(0.2f);
		Assert.NotNull(GameObject.Find("LevelCompletePanel"));
		Assert.NotNull(GameObject.Find("RankNum_" + place[4]));
		Assert.Equal(700 + bonus, PlayerPrefs.GetInt("Final Score"));
		Assert.Equal(4, impmenu.levelstoopen);
		Assert.True(rank.Is_GameStop);
		Assert.False(rank.SpeedMeter.activeSelf);
	}

	[Fact]
	public void CompleteAdWaitsOneSecondOnAndroidAndSpacesTheFullScreenAd()
	{
		Application.platform = RuntimePlatform.Android;
		rank.gameObject.SendMessage("Rank1");
		EngineHost.Run(2.1f);
		TestTimer.time1 = 61f;
		string shown = Output(() => EngineHost.Run(0.8f));
		Assert.DoesNotContain("Appodeal", shown);

		shown = Output(() => EngineHost.Run(0.2f));
		Assert.Contains("Appodeal", shown);
		Assert.Contains("Google+", shown);
		Assert.True(TestTimer.time1 < 1f);
	}

	[Theory]
	[InlineData("Rank4", 4)]
	[InlineData("MakeLevelFail", 5)]
	public void FourthOrFifthPlaceShowsTheFailPanelThenTheAd(string message, int place)
	{
		Application.platform = RuntimePlatform.Android;
		rank.gameObject.SendMessage(message);
		EngineHost.Run(2.1f);
		Assert.NotNull(GameObject.Find("LevelFailPanel"));
		Assert.Equal(place == 4, rank.Num_4.enabled);
		Assert.Equal(place == 5, rank.Num_5.enabled);
		Assert.False(rank.SpeedMeter.activeSelf);
		Assert.Contains("LEVEL_FAIL", Output(() => EngineHost.Run(0.7f)));
	}

	[Theory]
	[InlineData(4, 0, 5)]
	[InlineData(3, 0, 4)]
	[InlineData(3, 8, 8)]
	public void LevelProgressRisesOnlyPastTheStoredCount(int levelNum, int stored, int expected)
	{
		PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, stored);
		Menu_GUI.LevelNum = levelNum;
		rank.gameObject.SendMessage("Rank1");
		EngineHost.Run(2.1f);
		Assert.Equal(expected, PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
	}

	[Fact]
	public void LevelCompletedStopsAtANonNumberScoreText()
	{
		rank.LevelCompletePanel.GetComponentsInChildren<GUIText>()[0].text = "700 pts";
		rank.gameObject.SendMessage("Rank1");
		EngineHost.Run(2.1f);
		Assert.True(rank.lcomp);
		Assert.False(rank.Is_GameStop);
		Assert.Null(GameObject.Find("RankNum_1"));
		Assert.Equal(0, PlayerPrefs.GetInt("Final Score"));
	}

	[Fact]
	public void CompletePanelButtons()
	{
		rank.gameObject.SendMessage("Rank1");
		EngineHost.Run(2.1f);
		RaceScene.Tap(rank.Btn_Next);
		Assert.Equal("Menu_OffRoad", Application.loadedLevelName);
		Assert.True(Menu_GUI.IsFromLevelComp);

		Application.loadedLevel = 3;
		EngineHost.Run(0.5f);
		RaceScene.Tap(rank.Btn_Replay);
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0f, Time.timeSinceLevelLoad);

		RaceScene.Tap(rank.Btn_Home);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal("Menu_OffRoad", Loading.levelName);

		RaceScene.Tap(rank.Btn_Mg);
		Assert.StartsWith("market://", Application.openedURL);
		Assert.Contains("share", Output(() => RaceScene.Tap(rank.Btn_Fb)));
	}

	[Fact]
	public void FailPanelButtons()
	{
		rank.gameObject.SendMessage("Rank4");
		EngineHost.Run(2.1f);
		Application.loadedLevelName = "Level4";
		RaceScene.Tap(rank.Btn_Retry_Lf);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Assert.Equal("Level4", Loading.levelName);

		RaceScene.Tap(rank.Btn_Home_Lf);
		Assert.Equal("Menu_OffRoad", Loading.levelName);

		RaceScene.Tap(rank.Btn_Mg_Lf);
		Assert.StartsWith("market://", Application.openedURL);
	}

	[Fact]
	public void AButtonFiresOnlyWhenPressedAndReleasedOnIt()
	{
		rank.gameObject.SendMessage("Rank1");
		EngineHost.Run(2.1f);
		RaceScene.Touch(rank.Btn_Next, true);
		EngineHost.Frame(1f / 60f);
		RaceScene.Touch(rank.Btn_Replay, false);
		EngineHost.Frame(1f / 60f);
		RaceScene.Touch(rank.Btn_Next, true);
		RaceScene.Touch(rank.Btn_Next, false);
		EngineHost.Frame(1f / 60f);
		Assert.Equal(string.Empty, Application.loadedLevelName);
	}

	[Theory]
	[InlineData(2, "", "", "", "")]
	[InlineData(7, "true", "true", "true", "")]
	public void TrucksUnlockByTheScenesNextNumber(int nextno, string truck2, string truck3, string truck4, string truck5)
	{
		RaceScene.Build();
		GameObject.Find("Rank").GetComponent<Inlevelrank>().nextno = nextno;
		EngineHost.Frame(1f / 60f);
		Assert.Equal(new[] { truck2, truck3, truck4, truck5 }, new[] { PlayerPrefs.GetString(gameEnum.Truck2UnLocked),
			PlayerPrefs.GetString(gameEnum.Truck3UnLocked), PlayerPrefs.GetString(gameEnum.Truck4UnLocked), PlayerPrefs.GetString(gameEnum.Truck5UnLocked) });
	}

	[Fact]
	public void ScoreAddsToTheSavedTotalThatStartReadsBack()
	{
		RaceScene.Build();
		PlayerPrefs.SetInt("Final Score", 500);
		EngineHost.Frame(1f / 60f);
		Assert.Equal(500, ScoreHandler.totalscore);

		GameObject handler = GameObject.Find("ScoreHandler");
		handler.SendMessage("AddScore");
		handler.SendMessage("AddScore");
		Inlevelrank.bonus = 1000;
		handler.SendMessage("AddTotalScore");
		Assert.Equal(1700, PlayerPrefs.GetInt("Final Score"));
	}

	[Fact]
	public void ChangeCamFinalHidesTheSpeedAndTheButtons()
	{
		Assert.Equal(1, MotorGUI.showspeed);
		RaceScene.Tap(Hud("cam"));
		car.SendMessage("ChangeCamFinal");
		Assert.Equal(0, MotorGUI.showspeed);
		Assert.True(GameObject.Find("_GameCamera").GetComponent<Camera>().enabled);
		Assert.False(GameObject.Find("Camera").GetComponent<Camera>().enabled);
		Assert.False(Hud("accel").enabled || Hud("cam").enabled || Hud("pause").enabled || Hud("recover").enabled);
	}
}
