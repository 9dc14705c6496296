/*
 * Turns a dial to the drive layout: Front, All and Back map to 0, 1 and 2 times factor degrees.
 */
using UnityEngine;

public class JDisplayDrive : MonoBehaviour {
	public JCar car;
	private float reading;
	public float factor = 51f;

	void Start () {
	
	}
	
	void Update () {
		int position = 0;
		switch (car.wheelDrive)
		{
			case JWheelType.Front:
				position = 0;
				break;
			case JWheelType.Back:
				position = 2;
				break;
			case JWheelType.All:
				position = 1;
				break;
		}
		// Keeps 80% of the old reading each frame, so Back at factor 51 settles toward 102
		// degrees.
		reading = 0.8f * reading + 0.2f * position * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
