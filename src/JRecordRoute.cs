using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Records the given car every physics step. A stamp is the index of a recorded point; GetPos gives
/// the stamp that the next step records.
/// </summary>
public class JRecordRoute : MonoBehaviour {
	public JCar car;
	private List<JCarPoint> history = new List<JCarPoint>();

	void FixedUpdate() {
		JCarPoint point;
		point.pos = car.transform.localPosition;
		point.rot = car.transform.localRotation;
		point.vel = car.rigidbody.velocity;
		point.steer = car.LastSteering;
		point.accel = car.LastAcceleration;
		point.gear = car.CurrentGear;
		history.Add(point);
	}

	public int GetPos() {
		return history.Count;
	}

	public bool IsValid(int stamp) {
		return stamp >= 0 && stamp < history.Count;
	}

	public JCarPoint GetHistory(int stamp) {
		return history[stamp];
	}
}
