using UnityEngine;

public class SFTiltInputTester : MonoBehaviour {
	
	public bool enableSineOutput;
	public bool enableDeltaAngleOutput;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
}

public class SFTiltInputController {
	private SFTiltInputTester tiltInputTester;
	private Quaternion baseGyroRotation = Quaternion.identity;
	private float lerpedAppleTVGyroValue;

	public SFTiltInputController() {
		RecenterSensor();
	}

	public void Update () {
	}
	
	public static void EnableSensorIfAvailable() {
		Input.gyro.enabled = true;
	}
	
	public static bool TiltSensorIsAvailable {
		get { return Input.gyro.enabled; }
	}

	private Quaternion RawTiltSensorValue {
		get { return Input.gyro.attitude;}
	}

	private Quaternion AdjustedTiltSensorValue {
		get { return Quaternion.Inverse(baseGyroRotation)*RawTiltSensorValue;}
	}

	public bool NeedsToBeRecentered() {
		return (Quaternion.Angle(baseGyroRotation, RawTiltSensorValue) > 30.0f);
	}
	
	public void RecenterSensor() {
		baseGyroRotation = RawTiltSensorValue;
	}
	
	private float iOSGyroValue() {
		// In iOS, Left and Right Orientation will switch what's going on w/ the gyro; so we don't care,
		// it's not different from what looks like the sensor flipping
		// con: you have to go Left then Right to get over 45 degrees, or vice versa 
		// pro: there won't be any jerking / move to a new eularAngle when you rotate the screen
			
		Vector3 convertedEulerAngle = AdjustedTiltSensorValue.eulerAngles;
		
		float val = convertedEulerAngle.y;
		if (val > 180.0f) 
			val -= 360.0f;
		return (val/40.0f);
	}

	private float ProcessGyroValueForAppleTV(float gyroValueIn) {
		float lerpAmt = 1.0f;
		int lerpLoops = (SFTime.menuDeltaTime > .025f ? 2 : 1);
		for (int i = 0; i< lerpLoops; i++)
			lerpedAppleTVGyroValue = Mathf.Lerp(lerpedAppleTVGyroValue,gyroValueIn,lerpAmt);
		return lerpedAppleTVGyroValue;
	}
	
	public float LeftRightTiltSensorPercentageValue() {
		float returnValue = 0.0f;
		
		if (SBSettingsController.CurrentTiltModeIsGravity()) {
			returnValue = Input.gyro.gravity.x/.525f; // get the elements of gravity that live from -1 to 0 to 1, and values in between
		} else {
			float val = AdjustedTiltSensorValue.eulerAngles.y;
			if (val > 180.0f) 
				val -= 360.0f;
			returnValue = val/40.0f;
		}

		return returnValue;
	}

}
