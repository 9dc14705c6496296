/*
 * Sets a speedometer needle from CurrentSpeed and rolls odometer dials from TotalDistance, with
 * each digit at 36 degrees.
 */
using UnityEngine;

public class JDisplaySpeed : MonoBehaviour {
	public JCar car;
	public Transform[] dials;
	public float factor = 1.2f;

	void Start () {
	
	}
	
	void Update () {
		transform.localRotation = Quaternion.Euler(0, car.CurrentSpeed * factor, 0);
		
		// The last two digits form a fraction that rolls each dial; it carries into the next dial
		// only while the lower digits are 9, so 1995 turns dial 0 by 9.95*36 and dial 1 by
		// 1.95*36.
		int distance = (int)car.TotalDistance;
		if (distance < 0)
			distance = 100000000 + distance;
		int fraction = distance % 100;
		distance /= 100;
		for (int i = 0; i < dials.Length; i++)
		{
			int digit = distance % 10;
			float angle = (digit + fraction * 0.01f) * 36f;
			if (digit < 9)
				fraction = 0;
			distance /= 10;
			dials[i].localRotation = Quaternion.Euler(-angle, 0, 0);
		}
	}
}
