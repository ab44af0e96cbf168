using UnityEngine;
using System.Collections;


/// <summary>
/// Drives a rigidbody on two WheelColliders built in Start. wheels[0] is the steered front wheel
/// and wheels[1] the back wheel, and later braking and skid code depends on that order.
/// </summary>
public class MotorControl : MonoBehaviour
{
	private GUITexture AccelArrow;
	private GUITexture RecoverArrow;

	// wheel transforms to position
	public Transform wheelFront;
	public Transform wheelBack;
	// axles to animate suspension
	public Transform axleFront;
	public Transform axlelBack;

	// bike steering
	public Transform bikeSteer;

	public Light[] brakeLights;
	public AudioClip brakeSound;
	public GameObject brakeParticle;

	public AudioSource switchGear;

	// max rotation for the body (to give the illusion of speedup)
	public float maxTurn = 1f;

	// wheel friction stiffness (forward and sideways)
	public float stiffness = 0.1f;
	public float swyStiffness = 0.1f;

	// shift down automatically at this rpm
	public float shiftDownRPM = 1500f;
	// shift up automatically at this rpm
	public float shiftUpRPM = 2500f;

	// in idle -- slowly release the brakes so the player can go forwards 
	public float idleRPM = 500f;

	// wheel rotations returned here (for skidding)
	[HideInInspector]
	public float motorRPM;
	[HideInInspector]
	public float speed;
	[HideInInspector]
	public float steer2;

	// ground hit -- for skidding
	[HideInInspector]
	public bool groundHit;

	// suspension settings
	public float suspensionDistance = 0.2f;
	public float springs = 1000f;
	public float dampers = 2f;
	public bool AutomaticWheelRadius = true;
	public float wheelRadius = 0.25f;

	// motor settings
	public float torque = 100f; // max torque of a wheel... actually a Power/RPM table
	public float brakeTorque = 2000f; // braking acceleration (100);
	public float wheelWeight = 3f;

	// shifting gears
	[HideInInspector]
	public int currentGear = 1; // 0 - reverse, 1 - starting
	public float[] gears = new float[] { -10f, 9f, 6f, 4.5f, 3f, 2.5f };

	// shift up/down automatically or manually
	public bool automatic = true;

	// where's the shift point (center of mass is alt moved in this direction
	public Vector3 shiftCentre = new Vector3(0f, -0.25f, 0f);

	// Torque=x,RPM=y
	private float[] efficiencyTable = new float[]{
	0.6f,			// 0	<-
	0.65f,			// 250
	0.7f,			// 500
	0.75f,			// 750
	0.8f,			// 1000
	0.85f,			// 1250
	0.9f,			// 1500
	1.0f,			// 1750 <-
	1.0f,			// 2000
	0.95f,			// 2250
	0.8f,			// 2500
	0.7f,			// 2750
	0.6f,			// 3000
	0.5f,			// 3250
	0.45f,			// 3500
	0.4f,			// 3750
	0.36f,			// 4000
	0.33f,			// 4250
	0.3f,			// 4500
	0.2f,			// 4750
	0.1f,			// 5000
	0.05f,			// 5250
	};
	/// <summary>
	/// motorRPM maps to a table entry by integer division. For example, 1800 rpm / 250 gives index
	/// 7, which is efficiency 1.0. Higher rpm clamps to the last entry.
	/// </summary>
	private float efficiencyTableStep = 250f;

	// storage data (local to the script, don't touch)
	class WheelData
	{
		public Transform transform; // wheels transforms
		public GameObject go;		// wheels holder GO
		public WheelCollider col;   // wheels collider component
		public Transform axle;		// wheels axles
		public Vector3 startPos;    // start position
		public float rotation;		// wheel rotation
		public float maxSteer;		// max front wheels steer rotation
		public bool motor;			// is it driven by motor?
		public float curY;			// current Y position of this axle
	};
	private WheelData[] wheels;

	// start
	void Start()
	{
		// The pause button works only after 4 s. PlayerMove sets moved after 3 s, and touch
		// throttle and steering are ignored until then.
		Invoke("StartPause",4f);
		print(impmenu.LevelNum);
		if (GameObject.Find("AccelArrow"))
		{
			AccelArrow = GUIUtils.FindAndFit("AccelArrow");
			RecoverArrow = GUIUtils.FindAndFit("RecoverArrow");
		}
		pausepage = GameObject.Find("pausepage").gameObject;
		pausepage.transform.gameObject.SetActive(false);
		
		soundeffect = Resources.Load("sound") as GameObject;
		coinseffect = Resources.Load("coinseffect") as GameObject;
		boosteffect = Resources.Load("boosteffect") as GameObject;
		scorehandler = GameObject.Find("ScoreHandler");
		recover = GUIUtils.FindAndFit("recover");
		accelbutton = GameObject.Find("accel").GetComponent<GUITexture>();
		cam = GameObject.Find("cam").GetComponent<GUITexture>();
		GuiTextureSizer(cam, 80, 80);
		pause = GameObject.Find("pause").GetComponent<GUITexture>();
		GuiTextureSizer(pause,80,80);
		maincam = GameObject.Find("_GameCamera");
		secondcam = GameObject.Find("Camera");
		StartCoroutine("PlayerMove");
		wheels = new WheelData[2];
		
		// do wheels
		bool motorFront = (wheelDrive == JWheelDrive.Front || wheelDrive == JWheelDrive.All);
		bool motorBack = (wheelDrive == JWheelDrive.Back || wheelDrive == JWheelDrive.All);

		wheels[0] = SetWheelParams(wheelFront, axleFront, maxSteerAngle, motorFront, axleFront.localPosition.y);
		wheels[1] = SetWheelParams(wheelBack, axlelBack, 0, motorBack, axlelBack.localPosition.y);

		// set wheel params
		foreach (WheelData d in wheels)
		{
			WheelCollider c = d.col;

			// suspension
			c.suspensionDistance = suspensionDistance;
			// JointSpring and WheelFrictionCurve are structs, so each is copied, edited and
			// assigned back. Editing the property in place would not reach the collider.
			JointSpring j = c.suspensionSpring;
			j.spring = springs;
			j.damper = dampers;
			c.suspensionSpring = j;

			// wheel
			if (!AutomaticWheelRadius)
				c.radius = wheelRadius;
			c.mass = wheelWeight;

			// friction
			WheelFrictionCurve f = c.forwardFriction;
			f.asymptoteValue = 5000f;
			f.extremumSlip = 2f;
			f.asymptoteSlip = 20f;
			f.stiffness = stiffness;
			c.forwardFriction = f;

			f = c.sidewaysFriction;
			f.asymptoteValue = 7500f;
			f.asymptoteSlip = 2f;
			f.stiffness = swyStiffness;
			c.sidewaysFriction = f;
		}

		// get audio source
		audioSource = GetComponent<AudioSource>();
		if (audioSource == null)
			Debug.Log("No audio source, add one to the motor with looping engine noise (but can be turned off");

		GuiTextureSizer(accelbutton,102.4f,194.4f);
	}
	
	/// <summary>
	/// Each booster pickup starts this afresh, so boost clears 5 s after the latest pickup.
	/// </summary>
	IEnumerator BoosterStop()
	{
		yield return new WaitForSeconds(5);
		boost = false;
		backfire.gameObject.active = false;
		accel = taccel;
	}

	void CheckToBikeAccel() 
	{
		GameObject.Find("accel").GetComponent<GUITexture>().texture = BikeTexture ;
	}

	void StartPause() 
	{
		startPause = true ;
	}

	void Update() 
	{
		PlayerPrefs.SetFloat("currentspeed",speed);
		if (HealthController.myScript.TempCounting == 1 && HealthController.myScript.Is_OutOfGround)
		{
			this.gameObject.SendMessage("RecoverCar");
			print("Recovering Car Due To Out Of Track");
			HealthController.myScript.TempCounting = 2;
			HealthController.myScript.Is_OutOfGround =false;
		}
		if(Input.GetMouseButton(0))
		{
			if(GameObject.Find("AccelArrow"))
			{
				AccelArrow.enabled = false;
				RecoverArrow.enabled = false;
			}
		}
		// With nothing held and no boost, throttle drops to zero. During boost the throttle stays
		// on even with no touch.
		if(!Input.anyKey && !boost)
		{

			accel = 0f;
			accelbutton.GetComponent<GUITexture>().texture = Accel_Up;
		}
		if(boost == true)
		{
			backfire.gameObject.active = true;
		}


		if (Input.GetMouseButtonDown(0) && moved == true)
		{
			if (accelbutton.GetScreenRect().Contains(Input.mousePosition) && boost == false)
			{
				print("Accel");
				accel = taccel;
				print(accel);
				accelbutton.GetComponent<GUITexture>().texture = Accel_Down;
			}
			if (accelbutton.GetScreenRect().Contains(Input.mousePosition) && boost == true)
			{
				print("Accel");
				accel = taccel;
				print(accel);
			}
			if(cam.GetScreenRect().Contains(Input.mousePosition) && Inlevelrank.myScript.Is_GameStop == false)
			{
				camchange = !camchange;
				if (camchange == true)
				{
					maincam.gameObject.GetComponent<Camera>().enabled = false;
					secondcam.gameObject.GetComponent<Camera>().enabled = true;
				}
				if (camchange == false)
				{
					maincam.gameObject.GetComponent<Camera>().enabled = true;
					secondcam.gameObject.GetComponent<Camera>().enabled = false;
				}
			}
			if (pause.GetScreenRect().Contains(Input.mousePosition) && Inlevelrank.myScript.Is_GameStop == false && startPause == true)
			{
				print("pause click");
				Time.timeScale = 0f;
				pausepage.transform.gameObject.SetActive(true);


			}
			
			
			// Recovery needs timeScale exactly 1, so it cannot fire while paused.
			if (recover.GetScreenRect().Contains(Input.mousePosition) && Time.timeScale == 1)
			{
				Debug.Log("From Here");
				this.gameObject.SendMessage("RecoverCar");
			}
		}

		if (Input.GetMouseButtonUp(0))
		{
			if (accelbutton.GetScreenRect().Contains(Input.mousePosition))
			{
				accel = 0.0f;
				accelbutton.GetComponent<GUITexture>().texture = Accel_Up;
			}
		}

		// detect speed
		speed = rigidbody.velocity.magnitude * 4.6f;

		// keyboard controll	
		if (Input.GetKeyDown(KeyCode.PageUp))
			ShiftUp();

		if (Input.GetKeyDown(KeyCode.PageDown))
			ShiftDown();
	}
	
	private GameObject[] Particle = new GameObject[4];
	public GameObject checkForActive;

	#region Gas
	public GameObject backfire;
	public float accel = 0;			// acceleration input
	public float taccel;
	public bool boost;
	private GUITexture recover;
	private bool camchange;
	private GameObject maincam;
	private GameObject secondcam;
	private GUITexture cam;
	private GameObject pausepage;
	private GUITexture pause;
	private GUITexture accelbutton;
	public GameObject soundeffect;
	private GameObject coinseffect;
	public bool test;

	public Texture Accel_Down;
	public Texture Accel_Up;
	public bool moved;
	private IEnumerator PlayerMove()
	{
		yield return new WaitForSeconds(3);
		moved = true;
	}

	private void AccelPressed()
	{
		if (moved == true) 
		{
			accel = taccel;
		}
	}

	private void AccelRemoved()
	{
		if (moved == true)
		{
			accel = 0;
		}
	}
	#endregion Gas
	#region Movement
	private float shiftDelay;

	private AudioSource audioSource;
	#endregion
	#region Movement

	public void ShiftUp()
	{
		// A shift is refused until shiftDelay passes: 1 s after shifting up, 0.1 s after shifting
		// down.
		float t = Time.timeSinceLevelLoad;
		if (t < shiftDelay)
			return;

		// Gear 0 is reverse, so the highest gear is gears.Length - 1, which is 5 with the default
		// table.
		if (currentGear < gears.Length - 1)
		{
			// sound
			if (!switchGear.isPlaying)
				switchGear.audio.Play();

			// shift
			currentGear++;
			shiftDelay = t + 1f;
		}
	}

	public void ShiftDown()
	{
		float t = Time.timeSinceLevelLoad;
		if (t < shiftDelay)
			return;

		if (currentGear > 0)
		{
			// sound
			if (!switchGear.isPlaying)
				switchGear.audio.Play();

			// shift
			currentGear--;
			shiftDelay = t + 0.1f;
		}
	}

	// Physics simulation
	void FixedUpdate()
	{
		// delta time
		float dt = Time.fixedDeltaTime;

		// shift the shift centre (CoM)
		rigidbody.centerOfMass = shiftCentre;

		// get the steering
		float steer = 0f;
		if (moved == true && this.active == true)
		{
			if(checkForActive == null || checkForActive.active)
			{
				if (Application.platform == RuntimePlatform.Android)
				{
					// Tilt is not clamped. For example, x = 0.2 gives steer 0.6, and x above 0.33
					// exceeds the keyboard range of 1.
					steer = Input.acceleration.x * 3;
				}
				else 
				{
					steer = Input.GetAxis("Horizontal");
				}
			}
		}

		// brake lights
		foreach (Light l in brakeLights)
		{
			if (!brake && accel >= 0 && speed >= 1)
				continue;
		}

		// lower the steering to improve driving physics
		steer2 = Mathf.LerpAngle(steer2, steer * maxSteerAngle, Time.deltaTime * 10f);

		// with bike rotation for trigonometry (bikes usually have only one set of wheels)
		if (bikeSteer && wheels[0] != null)
			bikeSteer.localEulerAngles = new Vector3(-26.5f, wheels[0].col.steerAngle, 0);

		// get body rotation (the bike) for x (back and forward tilt)
		if (car == false) 
		{
			MotorRotation = transform.eulerAngles;
			// The bike leans toward steer2 × maxTurn × 1.5, scaled up to full at speed 100, and
			// moves 10% of the way each step. For example, steer2 30 at speed 50 gives a target of
			// −22.5°.
			MotorRotation.z = Mathf.LerpAngle(MotorRotation.z, -steer2 * maxTurn * Mathf.Clamp(speed / 100f, 0, 1) * 1.5f, 0.1f);
			transform.eulerAngles = MotorRotation;
		}

		if (car == true)
		{
			MotorRotation = transform.eulerAngles;
			// The car starts from 0 each step, so z is 10% of the target and never accumulates.
			// For example, steer2 30 at speed 100 gives z = −3°.
			MotorRotation.z = Mathf.LerpAngle(0, -steer2 * maxTurn * Mathf.Clamp(speed / 100f, 0, 1), 0.1f);
			transform.eulerAngles = MotorRotation;
		}



		// gearbox shift logic
		if (automatic && currentGear == 1 && accel < 0)
		{
			// drive!
			if (speed < 1)
				ShiftDown();
		}
		else
			if (automatic && currentGear == 0 && accel > 0)
			{
				// backing up!

				if (speed < 5)
					ShiftUp();

			}
			else
				if (automatic && motorRPM > shiftUpRPM && accel > 0 && !brake) // don't shift up when we need to brake (brake overrides shift or stops the shiftdown)
					ShiftUp();
				else
					if (automatic && motorRPM < shiftDownRPM && currentGear > 1)
						ShiftDown();

		// shift center
		if (currentGear == 0)
		{
			shiftCentre.z = -accel / 5;
			// With the default gears[0] of −10, the threshold is speed 100, so in reverse below
			// that speed accel is negated.
			if (speed < gears[0] * -10f) //if moves backwards, apply accel backwards
				accel = -accel;
		}
		else
		{
			// Throttle moves the centre of mass back, less so in higher gears. For example, accel
			// 1 in gear 2 gives z = −0.167.
			shiftCentre.z = -(accel / currentGear) / 3f;
		}

		// apply motor torque
		wantedRPM = 5500f * accel * 0.1f + wantedRPM * (1 - 0.1f);

		// update wheels
		float rpm = 0;
		int motorizedWheels = 0;
		bool floorContact = false;
		int wheelIndex = 0;
		foreach (WheelData w in wheels)
		{
			WheelCollider col = w.col;

			if (w.motor)
			{
				if (brake && currentGear == 1)
				{
					// While braking in first gear, rpm comes from throttle × idleRPM instead of
					// the wheel's own rpm.
					rpm += accel * idleRPM; // to spin the wheel at least an idle rpm for a bit longer;

					// emulate rpm like in real car
					if (rpm > 1f)
						shiftCentre.z = Mathf.PingPong(Time.time * (accel * 10), 1) - 0.5f;
					else
						shiftCentre.z = 0;
				}
				else
					rpm += col.rpm;
				motorizedWheels++;
			}

			// braking (or backing up)
			if (brake || accel < 0)
			{
				// cruze the wheel
				if (accel < 0 || (brake && w == wheels[1])) // only brake back wheels because 
				{
					if (brake && accel > 0)
						brackF = Mathf.Lerp(brackF, 10f, accel * Time.deltaTime);
					else
						brackF = Mathf.Lerp(brackF, 5f, 0.2f * Time.deltaTime);

					wantedRPM = 0;
					col.brakeTorque = brakeTorque;
					// prevent rolling
					w.rotation = curRotation;
				}
			}
			else
			{
				// release the brakes we're in neutral
				col.brakeTorque = accel == 0 ? 200 : 1;
				brackF = Mathf.Lerp(brackF, speed > 1f ? (speed > 20f ? 1f : 3f) : 0, 0.01f);
				curRotation = w.rotation;
			}

			// rotate wheel visual
			w.rotation = Mathf.Repeat(w.rotation + dt * col.rpm * 360 / 60, 360);
			w.transform.localRotation = Quaternion.Euler(w.rotation, 0, 0);

			// set start position
			Vector3 pos = w.axle.localPosition;

			// suspension animation

			WheelHit CorrespondingGroundHit;
			if (col.GetGroundHit(out CorrespondingGroundHit))
			{
				if (brakeParticle != null)
				{
					// wheelIndex counts wheels, so each wheel lazily gets its own particle and
					// audio object. The array size of 4 bounds the wheel count.
					if (Particle[wheelIndex] == null)
					{
						Particle[wheelIndex] =
							Instantiate(brakeParticle, w.transform.position, Quaternion.identity) as GameObject;
						Particle[wheelIndex].name = "WheelParticle";
						Particle[wheelIndex].transform.parent = this.transform;
						Particle[wheelIndex].AddComponent<AudioSource>().clip = brakeSound;
					}
					ParticleEmitter em = Particle[wheelIndex].GetComponent<ParticleEmitter>();
					if ((brake || brackF > 3f || accel < 0) && speed >10 && currentGear>0)
					{
						if (accel<0 || ((brake || brackF > 3f) && w == wheels[1]))
						{	if(!(Particle[wheelIndex].audio.isPlaying)) 
							Particle[wheelIndex].audio.Play();
							em.emit = true;
							Particle[wheelIndex].audio.volume = Mathf.Clamp(speed / 25f, 0, 1);
						}
					}
					else
					{
						em.emit = false;
						Particle[wheelIndex].audio.volume = Mathf.Lerp(Particle[wheelIndex].audio.volume, 0, 0.1f);
					}

				}
				// Moves the axle so the wheel sits one radius above the contact point. The clamp
				// keeps it from rising above the rest height curY.
				pos.y -= Vector3.Dot(w.transform.position - CorrespondingGroundHit.point, Vector3.up / transform.lossyScale.x) - col.radius;
				pos.y = Mathf.Clamp(pos.y, -10, w.curY);

				floorContact = floorContact || (w.motor);
				// groundHit and angularDrag are overwritten per wheel, so after the loop they
				// reflect wheels[1].
				rigidbody.angularDrag = 10f;

				groundHit = true;
			}
			else
			{
				groundHit = false;
				rigidbody.angularDrag = 0f;
				if (Particle[wheelIndex] != null)
				{
					ParticleEmitter em = Particle[wheelIndex].GetComponent<ParticleEmitter>();
					em.emit = false;
				}
				// In the air the axle hangs at full suspension extension.
				pos.y = w.startPos.y - suspensionDistance;
			}

			wheelIndex++;

			w.axle.localPosition = pos;

		}

		// get motor RPM
		if (motorizedWheels > 1)
			rpm /= motorizedWheels;
		// Smooths toward |average driven-wheel rpm × gear ratio| by 5% per step. Anything above
		// 5500 is knocked back to 5200.
		this.motorRPM = 0.95f * this.motorRPM + 0.05f * Mathf.Abs(rpm * this.gears[this.currentGear]);
		if (this.motorRPM > 5500f) this.motorRPM = 5200f;

		// debug rpm & get current torque from the torque table
		int index = (int)(motorRPM / efficiencyTableStep);
		if (index >= efficiencyTable.Length)
			index = efficiencyTable.Length - 1;
		if (index < 0)
			index = 0;

		// evalute current torque on throttle and clutch
		float curTorque = torque * gears[currentGear] * efficiencyTable[index];

		// all wheel drive
		// no torque on the wheels if RPM is too high
		foreach (WheelData w in wheels)
		{
			WheelCollider col = w.col;

			if (w.motor)
			{
				// No torque while a wheel outruns wantedRPM. Otherwise torque eases 10% toward
				// curTorque, and while braking the previous torque is kept.
				if (Mathf.Abs(col.rpm) > Mathf.Abs(wantedRPM))
				{
					col.motorTorque = 0;
				}
				else
				{
					float mot = col.motorTorque;
					if (!brake) col.motorTorque = mot * 0.9f + curTorque * 0.1f;
				}
			}

			// steering
			if (brake)
				col.steerAngle = Mathf.Lerp(col.steerAngle, steer * w.maxSteer, 0.1f);
			else
			{
				// Steering is divided by a factor between 1 and maxSteerAngle that grows with
				// speed. For example, speed 60 with maxSteerAngle 30 and scale 1 halves the angle.
				float spd = Mathf.Clamp(speed / transform.lossyScale.x / maxSteerAngle, 1f, maxSteerAngle);
				col.steerAngle = steer * (w.maxSteer / spd);
			}
		}

		// do audio
		if (audioSource != null)
		{
			// Pitch is 1 at idleRPM and 2 at shiftUpRPM, clamped to 1–10. For example, 1500 rpm
			// gives 1.5.
			float pitch = Mathf.Clamp(1 + ((motorRPM - idleRPM) / (shiftUpRPM - idleRPM)) * 1f, 1, 10f);
			audioSource.pitch = pitch;
			audioSource.volume = Mathf.MoveTowards(audioSource.volume, 1, 0.02f);
		}
	}
	#endregion
	#region General
	private float wantedRPM;
	private float curRotation;
	private float brackF;

	#endregion
	#region Gizmos


	void OnDrawGizmos()
	{

		// Drawn only in the editor while not playing.
		if (!showNormalGizmos || Application.isPlaying)
			return;

		Matrix4x4 gizmoMatrix = Matrix4x4.TRS(transform.position, transform.rotation, transform.lossyScale);
		Gizmos.matrix = gizmoMatrix;
		Gizmos.color = new Color(1, 0, 0, 0.5f);
		Gizmos.DrawCube(Vector3.zero, new Vector3(0.5f, 1f, 2.5f));
		Gizmos.DrawSphere(shiftCentre / transform.lossyScale.x, 0.2f);
	}
	#endregion

	#region Wheels
	/// <summary>
	/// Builds a separate child object holding the real WheelCollider. A temporary collider added to
	/// the wheel mesh supplies the automatic radius and is then destroyed, and the curY argument is
	/// replaced by the axle's local y.
	/// </summary>
	private WheelData SetWheelParams(Transform wheel, Transform axle, float maxSteer, bool motor, float curY)
	{
		if (wheel == null)
			throw new System.Exception("wheel not connected to script!");

		WheelData d = new WheelData();

		GameObject wheelObject = new GameObject("WheelCollider");

		wheelObject.transform.parent = transform; // this is here so that wheel has the right orientation (without this check if 
		// it's placed into the controller correctly
		wheelObject.transform.position = wheel.position;
		wheelObject.transform.eulerAngles = transform.eulerAngles;


		curY = axle.localPosition.y;


		wheel.gameObject.AddComponent<WheelCollider>();
		// create wheel collider component
		WheelCollider col = wheelObject.AddComponent<WheelCollider>();
		col.transform.localScale = wheel.transform.localScale;

		// wheel collider setup
		col.radius = wheel.transform.GetComponent<WheelCollider>().radius;
		Destroy(wheel.transform.GetComponent<WheelCollider>());


		col.motorTorque = 0;

		// save propertoes
		d.transform = wheel;
		d.axle = axle;
		d.curY = curY;
		d.go = wheelObject;
		d.col = col;
		d.startPos = axle.transform.localPosition;

		d.maxSteer = maxSteer;
		d.motor = motor; // is motorized

		return d;
	}
	#endregion
	#region Musics

	/// <summary>
	/// A picked-up coin or booster is hidden and comes back 10 s later.
	/// </summary>
	private IEnumerator OnTriggerEnter(Collider other)
	{
		if (other.gameObject.tag == "coin")
		{
			Instantiate(soundeffect, other.transform.position, other.transform.rotation);
			other.gameObject.SetActive(false);
			scorehandler.gameObject.SendMessage("AddScore");
			yield return new WaitForSeconds(10);
			other.gameObject.SetActive(true);
		}
		if (other.gameObject.tag == "booster")
		{
			Instantiate(soundeffect, other.transform.position, other.transform.rotation);
			other.gameObject.SetActive(false);
			Instantiate(boosteffect, other.transform.position, other.transform.rotation);
			boost = true;
			StopCoroutine("BoosterStop");
			StartCoroutine("BoosterStop");
			yield return new WaitForSeconds(10);
			other.gameObject.SetActive(true);
		}
	}

	private IEnumerator Check()
	{
		yield return new WaitForSeconds(3);
		test = false;
	}

	/// <summary>
	/// Returns to the main camera, sets brake, hides the speed display (showspeed 0) and hides
	/// every on-screen button.
	/// </summary>
	private void ChangeCamFinal()
	{
		MotorGUI.showspeed = 0;
		brake = true;
		maincam.gameObject.GetComponent<Camera>().enabled = true;
		secondcam.gameObject.GetComponent<Camera>().enabled = false;
		cam.GetComponent<GUITexture>().enabled = false;
		pause.GetComponent<GUITexture>().enabled = false;
		accelbutton.GetComponent<GUITexture>().enabled = false;
		recover.GetComponent<GUITexture>().enabled = false;
	}

	/// <summary>
	/// Sent by the recover button and when the car leaves the track: the car stands upright on its
	/// heading a little above where it was, and stops.
	/// </summary>
	private void RecoverCar()
	{
		transform.position += Vector3.up;
		transform.eulerAngles = new Vector3(0, transform.eulerAngles.y, 0);
		rigidbody.velocity = Vector3.zero;
	}

	private void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		// Sizes are given in a 1280×800 layout and scaled to the screen. For example, 80 px on a
		// 1920-wide screen becomes 120 px.
		GUITextureName.pixelInset = new Rect(0, 0, Screen.width*(GUITextureWidth/GUIPageWidth), Screen.height*(GUITextureHeight/GUIPageHeight));
	}
	#endregion
	private float GUIPageWidth = 1280f;
	private float GUIPageHeight = 800f;




	#region Variables
	public bool car = false;
	public Vector3 MotorRotation;
	private GUITexture HealthTexture;
	private int hitCount;
	
	public bool showNormalGizmos;
	
	public JWheelDrive wheelDrive;
	public float maxSteerAngle = 30f;

	private GameObject scorehandler;
	public GameObject boosteffect;
	private Texture BikeTexture;

	private bool startPause;
	
	/// <summary>
	/// is brakeing on or off
	/// </summary>
	private bool brake;

	#endregion
}
