using UnityEngine;

/// <summary>
/// The start: builds the race scene, plays a short race as a player would and prints what changed.
/// </summary>
public static class Program
{
	public static void Main()
	{
		GameObject car = RaceScene.Build();
		MotorControl motor = car.GetComponent<MotorControl>();
		Drive(car, 3.5f);

		RaceScene.Touch(GameObject.Find("accel").GetComponent<GUITexture>(), true);
		Drive(car, 3f);
		Debug.Log("Throttle " + motor.accel + ", gear " + motor.currentGear + ", speed " + motor.speed.ToString("F0"));

		GameObject coin = new GameObject("Coin");
		coin.tag = "coin";
		car.SendMessage("OnTriggerEnter", coin.AddComponent<Collider>());
		Drive(car, 1f);
		Debug.Log("Score after the coin " + ScoreHandler.score);

		// The finish line: first place, and the car's HUD goes.
		GameObject.Find("Rank").SendMessage("Rank1");
		car.SendMessage("ChangeCamFinal");
		Input.SetMouseButton(false);
		Drive(car, 3f);

		RaceScene.Tap(Inlevelrank.myScript.Btn_Next);
		Debug.Log("Saved total " + PlayerPrefs.GetInt("Final Score") + ", unlocked level " + PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)
			+ ", truck 2 " + PlayerPrefs.GetString(gameEnum.Truck2UnLocked) + ", loaded level " + Application.loadedLevelName);
	}

	/// <summary>
	/// The host's ground: the wheels touch it and turn with the torque the car gives them, and the car
	/// moves with its wheels.
	/// </summary>
	static void Drive(GameObject car, float seconds)
	{
		for (float t = 0f; t < seconds; t += 1f / 60f)
		{
			float rpm = 0f;
			foreach (WheelCollider wheel in car.GetComponentsInChildren<WheelCollider>())
			{
				wheel.isGrounded = true;
				wheel.rpm = Mathf.MoveTowards(wheel.rpm, wheel.motorTorque / 2f, 5f);
				rpm = wheel.rpm;
			}
			car.GetComponent<Rigidbody>().velocity = car.transform.rotation * Vector3.forward * (rpm * 0.05f);
			EngineHost.Frame(1f / 60f);
		}
	}
}
