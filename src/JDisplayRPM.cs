/*
 * Eases a needle about Y toward MotorRPM times factor, so 2700 RPM approaches about 100 degrees;
 * with the motor stopped it falls to 0.
 */
using UnityEngine;

public class JDisplayRPM : MonoBehaviour {
	public JCar car;
	private float reading;
	public float factor = 0.0372f;

	void Start () {
	
	}
	
	void Update () {
		reading = 0.8f * reading + 0.2f * (car.MotorRunning ? car.MotorRPM * factor : 0f);
		transform.localRotation = Quaternion.Euler(0, reading, 0);
	}
}
