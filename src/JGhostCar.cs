/*
 * Replays a recorded route: Activate places the car at the start stamp, then each FixedUpdate
 * applies the next recorded pose, velocity, gear and inputs until it passes endPos, when the car
 * destroys itself.
 */
using UnityEngine;

public class JGhostCar : JCar {
	public JRecordRoute playback;
	public int playbackPos;
	public int endPos;
	
	public void Activate(int startStamp, int endStamp)
	{
		playbackPos = startStamp;
		endPos = endStamp;
		// An invalid start stamp destroys the ghost instead of activating it.
		if (playback.IsValid(playbackPos))
		{
			JCarPoint point = playback.GetHistory(playbackPos);
			transform.localPosition = point.pos;
			transform.localRotation = point.rot;
			gameObject.SetActiveRecursively(true);
		}
		else
		{
			Destroy(gameObject);
		}
	}
	
	void FixedUpdate()
	{
		if (playback == null)
			return;
		
		float steering = 0f;
		float acceleration = 0f;
		int gear = CurrentGear;
		
		if (playbackPos > endPos)
		{
			Destroy(gameObject);
			return;
		}
		
		JCarPoint point = playback.GetHistory(playbackPos++);
		steering = point.steer;
		acceleration = point.accel;
		gear = point.gear;
		transform.localPosition = point.pos;
		transform.localRotation = point.rot;
		rigidbody.velocity = point.vel;
		
		// Moves at most one gear per step toward the recorded gear.
		if (gear > CurrentGear)
		{
			ShiftUp();
		}
		else if (gear < CurrentGear)
		{
			ShiftDown();
		}
		
		HandleMotor(steering, acceleration);
	}
}
