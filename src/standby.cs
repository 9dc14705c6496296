using UnityEngine;

public class standby : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Needs an AudioSource on this object. Playback starts 9 seconds after Start.
		audio.PlayDelayed(9f);

	}

	// Update is called once per frame
	void  Update (){
	}
}
