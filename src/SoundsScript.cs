using UnityEngine;

/// <summary>
/// Holds the shared sound objects; Sound_Button's AudioSource plays the button sound.
/// </summary>
public class SoundsScript : MonoBehaviour {
	public static SoundsScript myScript;
	public GameObject Sound_Button;

	void Awake () {
		myScript = this;
	}
}
