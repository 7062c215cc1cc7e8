/*
 * Flies the player's aircraft with a Unity rigidbody and drives its cockpit display. Start sets
 * tuning values, finds the on-screen throttle joystick and calibrates the accelerometer.
 * FixedUpdate then reads position and velocity each physics step, burns fuel, and derives thrust,
 * lift, slip and control torques from the throttle and from device tilt or editor keys. It applies
 * these as forces, then updates the control surfaces, sounds, gauges and camera target. Static
 * fields such as throttle, fuel, ammo and accCamOffset hold state other scripts can read, and
 * SmoothFollow reads accCamOffset to roll the camera. Collision and trigger callbacks end the
 * flight on hard impacts or on leaving the play area.
 */
using UnityEngine;
public partial class Airplane : MonoBehaviour {
	public GameObject googleAds;
	public GameObject failPanel;
	public static bool fail;
	public GameObject throttleHand, fuelHand;
	public UnityEngine.UI.Text hdgText, iasText, altText, clkText, ammoText;
	public GameObject lowFuel, noFuel, blinkFuel;
	public GameObject accIndicator;
	public Collider gameArea, gameAreaWarning;
	public GameObject gameAreaIndicator;
	public bool playerAlive;
	public float sensitivityX, sensitivityY;
	public int sensitivityControlSurfaces;
	GameObject throttleObj;
	Joystick throttleStick;
	public static float throttle;
	public int fullThrottle, idleThrottle;
	public float enginePower;
	public static float fuel;
	public int fuelRounded;
	public float fuelConsumption;
	public static bool chocked;
	public Vector3 location;
	public int altitude;
	public float altitudeFactor;
	public Vector3 orientation;
	public int heading;
	public float bank;
	public float bankFactor;
	public Vector3 speed;
	public int speedRounded;
	public float thrust, lift, liftFactor, liftMultiplier;
	public float slip, slipFactor, slipMultiplier;
	public float roll, pitch, yaw;
	public float rollEffect, pitchEffect, yawEffect;
	public int aileron, elevator, rudder;
	public Transform propTransform, aileronBLTransform, aileronBRTransform, aileronTLTransform, aileronTRTransform, elevatorTransform, rudderTransform;
	public int rudderInput, rudderEffect, rudderSensitivity;
	public Rigidbody bullet;
	public GameObject gun;
	public static int ammo;
	public int nextBulletNumber;
	public string myBullet;
	public static int score, targets, gaps;
	public GameObject groundSound, windSound;
	public GameObject explosionPrefab, destroyedPrefab;
	public GameObject PrimaryCam, SecondaryCam, camTarget;
	public Quaternion calibrationQuaternion;
	public float accDeadzone;
	public static float accCamOffset;
	/// <summary>
	/// Resets per-flight state; CalibrateAccelerometer runs here so the tilt controls take the pose
	/// held at start as neutral.
	/// </summary>
	public void Start () {
		fail = false;
		playerAlive = true;
		// initial settings
		sensitivityX = 0.5f;
		sensitivityY = 0.05f;
		sensitivityControlSurfaces = 20;

		idleThrottle = 4;
		fullThrottle = 100;
		throttle = idleThrottle; // initial throttle setting
		fuel = 100;
		fuelConsumption = 0.00005f;
		enginePower = 0.4f;
		slipMultiplier = 8;
		liftMultiplier = 0.3f;
		altitudeFactor = 0.005f; // 1 / value = meters needed to gain in order to lose half of the thrust

		ammo=0;
		nextBulletNumber=0;
		myBullet="0";

		rudderInput = 0;
		rudderEffect = 0;
		rudderSensitivity = 5;
		
		chocked = false;
		throttleObj = GameObject.Find ("SingleJoystick");
		throttleStick = (Joystick)throttleObj.GetComponent(typeof(Joystick));
		CalibrateAccelerometer ();
		accDeadzone = 0.03f;
	}
	public void FixedUpdate () {
		if(fail) failPanel.SetActive(true);
		location = rigidbody.transform.position; 
		orientation = rigidbody.transform.eulerAngles;
		speed = rigidbody.velocity;
		altitude = (int)location[1];

		// Bank comes from the z Euler angle: at 30 degrees slipFactor is 0.5 and liftFactor about
		// 0.87, so slip is -4 with slipMultiplier 8 and lift shrinks as the wings tilt.
		bank = orientation[2] * Mathf.Deg2Rad;
		slipFactor = Mathf.Sin(bank);
		liftFactor = Mathf.Cos(bank);
		slip = slipFactor * -slipMultiplier;
		yaw = slipFactor * -slipMultiplier + rudderEffect;
		heading = (int)orientation[1];
		
		lift = speed.magnitude * liftFactor * liftMultiplier;
		// Multiplying m/s by 3.6 gives km/h, so 25 m/s shows 90; OnCollisionEnter tests this
		// rounded value.
		speedRounded = (int)(speed.magnitude * 3.6f);

		// FUEL
		fuel-=throttle*fuelConsumption;
		fuelRounded = (int)fuel;
		if (fuelRounded<10) {lowFuel.SetActive(true); blinkFuel.SetActive(true);}
		if (fuelRounded<=0) {enginePower=0;throttle=0;audio.Stop();noFuel.SetActive(true);lowFuel.SetActive(false); failPanel.SetActive(true);}

		// CHOCK
		if (chocked) enginePower=0;

		// THROTTLE
		if (fuelRounded>0 && throttle>=idleThrottle && throttle<=fullThrottle)
			throttle=throttle+throttleStick.position.y/2;
		// The stick moves throttle only while it is in range; these clamps then hold it between
		// idle 4 and full 100.
		if (throttle<idleThrottle) throttle=idleThrottle;
		if (throttle>fullThrottle) throttle=fullThrottle;
		// Thrust falls with height: throttle 100, power 0.4 and altitude 200 give 40 / (200 *
		// 0.005 + 1) = 20.
		thrust = throttle * enginePower / (altitude * altitudeFactor + 1);

		if (Application.isEditor) {
			roll = -Input.GetAxis ("Horizontal");
			pitch = Input.GetAxis ("Vertical");
			if (Input.GetKey ("x")) throttle+=1;
			if (Input.GetKey ("z")) throttle-=1;
			if (Input.GetKeyUp ("l")) Fire ();
		} else {
			Vector3 acc = Input.acceleration;
			Vector3 fixedAcc = FixAcceleration(acc);
			// Outside the dead zone the band width is subtracted, so roll starts from zero at its
			// edge: x of 0.13 gives (-0.13 + 0.03) * 4 = -0.4.
			if(fixedAcc.x >= -accDeadzone && fixedAcc.x <= accDeadzone) roll = 0;
			else {
				if(fixedAcc.x<-accDeadzone) roll = (-fixedAcc.x-accDeadzone)*4;
				if(fixedAcc.x>accDeadzone) roll = (-fixedAcc.x+accDeadzone)*4;
			}
			if(fixedAcc.y >= -accDeadzone && fixedAcc.y <= accDeadzone) pitch = 0;
			else {
				// Inside this else y lies outside the band, so y below accDeadzone here means
				// below -accDeadzone.
				if(fixedAcc.y<accDeadzone) pitch = (fixedAcc.y+accDeadzone)*3;
				if(fixedAcc.y>accDeadzone) pitch = (fixedAcc.y-accDeadzone)*3;
			}
			// SmoothFollow uses this as the camera's roll angle, 60 degrees per unit of sideways
			// tilt.
			accCamOffset = -fixedAcc.x*60;
		}
		// Roll and pitch torque scale with airspeed, so the same tilt turns the aircraft less when
		// it flies slowly.
		rollEffect = roll * speed.magnitude * sensitivityX;
		pitchEffect = pitch * speed.magnitude * sensitivityY;
		yawEffect = yaw;
		
		rigidbody.AddRelativeForce(slip, lift, thrust);
		rigidbody.AddRelativeTorque(pitchEffect, yawEffect, rollEffect);
	
		// Deflections are in degrees: roll 0.4 gives aileron 8, mirrored with opposite sign on the
		// right-hand surfaces.
		aileron = (int)(roll*sensitivityControlSurfaces);
		elevator = (int)(pitch*sensitivityControlSurfaces);
		rudder = rudderInput*-4;
		
		propTransform.transform.Rotate(0, throttle*4, 0);
		
		aileronBLTransform.transform.localRotation = Quaternion.Euler(aileron+90, 0, 0);
		aileronBRTransform.transform.localRotation = Quaternion.Euler(-aileron-90, 0, 180);
		aileronTLTransform.transform.localRotation = Quaternion.Euler(aileron+90, 0, 0);
		aileronTRTransform.transform.localRotation = Quaternion.Euler(-aileron-90, 0, 180);
		elevatorTransform.transform.localRotation = Quaternion.Euler(-elevator+90, 0, 0);
		rudderTransform.transform.localRotation = Quaternion.Euler(0, rudder+90, 90);
		
		// Engine sound pitch rises with throttle: idle 4 gives 1.16, full 100 gives 5.
		audio.pitch = (throttle*4 + 100) / 100;
		groundSound.audio.volume = (-altitude + 100f) / 100;
		// altitude / 15 is integer division, so minDistance moves in whole steps; at 29 m it is 1.
		windSound.audio.minDistance = altitude / 15;

		// CONTROLS
		Vector3 throttleHandPosition = throttleHand.transform.position;
		// Both needles map 0 to 100 onto the screen: at height 1000 a needle sits at about 83.3 +
		// value * 5.56 pixels.
		throttleHandPosition.y = Screen.height/2 - Screen.height/2.4f + throttle*((Screen.height - Screen.height/2.25f)/100);
		throttleHand.transform.position = throttleHandPosition;
		Vector3 fuelHandPosition = fuelHand.transform.position;
		fuelHandPosition.y = Screen.height/2 - Screen.height/2.4f + fuelRounded*((Screen.height - Screen.height/2.25f)/100);
		fuelHand.transform.position = fuelHandPosition;
		hdgText.text = heading.ToString();
		iasText.text = speedRounded.ToString();
		altText.text = altitude.ToString();
		ammoText.text = ammo.ToString();
		// Minutes and seconds since the level loaded, so 125 s shows "02 : 05".
		clkText.text = Mathf.Floor(Time.timeSinceLevelLoad/60).ToString("00")+" : "+Mathf.Floor(Time.timeSinceLevelLoad%60).ToString("00");

		// CAMERA
		Vector3 camTargetPosition = camTarget.transform.localPosition;
		// The camera target moves back and up with speed: 40 m/s puts it at z -5 and y 2.5.
		camTargetPosition.z = -speed.magnitude/8;
		camTargetPosition.y = speed.magnitude/16;
		camTarget.transform.localPosition = camTargetPosition;
	}
	public void OnCollisionEnter(Collision collision) {
		// Any contact above 30 km/h calls destroyPlayer unless the other object's tag equals
		// myBullet, which is "0" until the first shot and "MyBullet" after it.
		if (speedRounded>30 && collision.gameObject.tag!=myBullet) destroyPlayer();
		if (collision.gameObject.tag=="Enemy") {Destroy(collision.gameObject);}
	}
	public void OnTriggerExit (Collider col) {
		// playerAlive is cleared on the first exit from gameArea so destroyPlayer runs once;
		// leaving the warning collider shows the indicator, and OnTriggerEnter hides it again.
		if(playerAlive && col.gameObject.name == gameArea.name) { destroyPlayer(); playerAlive = false; }
		if(playerAlive && col.gameObject.name == gameAreaWarning.name) gameAreaIndicator.SetActive(true);
	}

	public void OnTriggerEnter(Collider col) {
		if(playerAlive && col.gameObject.name == gameAreaWarning.name) gameAreaIndicator.SetActive(false);
	}

	public void Fire() {
		// Does nothing while ammo is zero or less.
		if(ammo>0) {
			Rigidbody aBullet = Instantiate(bullet, gun.transform.position, gun.transform.rotation);
			myBullet = aBullet.tag = "MyBullet";
			nextBulletNumber = nextBulletNumber+1;
			ammo = ammo-1;
		}
	}

	public void CalibrateAccelerometer() {
		Vector3 acceleration = Input.acceleration;
		// The inverse of the rotation taking -z to the current reading maps this pose back onto
		// -z, so FixAcceleration returns x and y near zero while the device is held as it was
		// here.
		Quaternion fixedRot = Quaternion.FromToRotation(new Vector3(0f, 0, -1f), acceleration);
		calibrationQuaternion = Quaternion.Inverse(fixedRot);
		accIndicator.SetActive (true);
	}

	public Vector3 FixAcceleration (Vector3 acceleration) {
		return calibrationQuaternion * acceleration;
	}
}
