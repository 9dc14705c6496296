using UnityEngine;

public class arrowrotate : MonoBehaviour {


	// Use this for initialization

	void Start () {
	
	}

	// Update is called once per frame

	void Update ()
	{
		// Fixed degrees per frame, so the spin speed follows the frame rate.
		transform.Rotate (0, 5, 0);
	}
}
