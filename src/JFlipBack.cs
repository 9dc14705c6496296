/*
 * Pressing R stops the body, zeroes pitch and roll, turns the heading by 5 degrees times the
 * horizontal axis, and lifts it one unit.
 */
using UnityEngine;

public class JFlipBack : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
		if (Input.GetKeyDown("r"))
		{
			rigidbody.velocity = new Vector3(0, 0, 0);
			Vector3 euler = transform.localRotation.eulerAngles;
			euler.x = 0;
			euler.y = Mathf.Repeat(euler.y + Input.GetAxis("Horizontal") * 5f, 360f);
			euler.z = 0;
			transform.localRotation = Quaternion.Euler(euler);
			transform.localPosition = transform.localPosition + Vector3.up;
		}
	}
}
