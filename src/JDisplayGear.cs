/*
 * Eases a gauge 20% per frame toward CurrentGear times factor; gear 2 settles at -72 degrees.
 */
using UnityEngine;

public class JDisplayGear : MonoBehaviour {
	public JCar car;
	private float reading;
	public float factor = -36f;

	void Start () {
	
	}
	
	void Update () {
		reading = 0.8f * reading + 0.2f * car.CurrentGear * factor;
		transform.localRotation = Quaternion.Euler(reading, 0, 0);
	}
}
