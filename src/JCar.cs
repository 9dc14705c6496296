using UnityEngine;

/// <summary>
/// Base of the player's and the ghost cars: gears, the motor driving the wheel colliders, and what the
/// dashboard reads back (rpm, speed, distance).
/// </summary>
public class JCar : MonoBehaviour {
	[System.Serializable]
	public class WheelData {
		public WheelCollider col;
		// Front or Back: the wheel is driven when wheelDrive has its bit, and steers when Front.
		public JWheelType type;
	}

	public WheelData[] wheels = new WheelData[0];
	public JWheelType wheelDrive = JWheelType.Back;
	// Gear 0 is "N", whose negative ratio turns the pedals round; 1 is the low gear.
	public float[] gearRatios = { -3f, 3f, 2f, 1.5f, 1.1f, 0.8f };
	public float maxTorque = 50f;
	public float maxSteerAngle = 30f;
	public float idleRPM = 800f;
	public bool MotorRunning = true;
	// While set, the keyboard steers only when this object is active.
	public GameObject checkForActive;

	public int CurrentGear = 1;
	// What HandleMotor last got, for JRecordRoute.
	public float LastSteering;
	public float LastAcceleration;
	public float TotalDistance;

	public float MotorRPM {
		get {
			float rpm = 0f;
			int driven = 0;
			foreach (WheelData wheel in wheels) {
				if ((wheelDrive & wheel.type) != 0) {
					rpm += wheel.col.rpm;
					driven++;
				}
			}
			if (driven > 0)
				rpm = Mathf.Abs(rpm / driven * gearRatios[CurrentGear]);
			return rpm < idleRPM ? idleRPM : rpm;
		}
	}

	// km/h from the body's velocity.
	public float CurrentSpeed {
		get { return rigidbody.velocity.magnitude * 3.6f; }
	}

	public void ShiftUp() {
		if (CurrentGear < gearRatios.Length - 1)
			CurrentGear++;
	}

	public void ShiftDown() {
		if (CurrentGear > 0)
			CurrentGear--;
	}

	/// <summary>
	/// steering -1..1 turns the front wheels; acceleration drives the driven wheels through the
	/// current gear's ratio, and the other wheels get no torque.
	/// </summary>
	public void HandleMotor(float steering, float acceleration) {
		LastSteering = steering;
		LastAcceleration = acceleration;
		foreach (WheelData wheel in wheels) {
			if (wheel.type == JWheelType.Front)
				wheel.col.steerAngle = steering * maxSteerAngle;
			if ((wheelDrive & wheel.type) != 0)
				wheel.col.motorTorque = acceleration * gearRatios[CurrentGear] * maxTorque;
			else
				wheel.col.motorTorque = 0f;
		}
	}

	void FixedUpdate() {
		TotalDistance += rigidbody.velocity.magnitude * Time.fixedDeltaTime;
	}
}
