/*
 * Points an arrow at the finish target on the horizontal plane, relative to the car's heading, and
 * leaves it unchanged within about 0.32 units of the target.
 */
using UnityEngine;

public class JShowDirection : MonoBehaviour {
	public JFinish finish;
	public JCar car;
	
	void Update () {
		Vector3 direction = finish.Target() - car.transform.position;
		direction.y = 0;
		if (direction.sqrMagnitude < 0.1)
			return;
		transform.rotation = Quaternion.LookRotation(direction) * Quaternion.Inverse(car.transform.rotation);
	}
}
