/*
 * Clicking this GUITexture toggles global audio: any nonzero AudioListener.volume drops to 0, and
 * 0 goes back to 1; static mute1 and the icon track the state.
 */
using UnityEngine;

public class mute : MonoBehaviour {
	public static bool mute1;
	public Texture2D Mute;
	public Texture2D Unmute;

	void Start () {
		
	}
	
	void Update () {
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition))
		{
			if (AudioListener.volume != 0) {
				AudioListener.volume = 0;
				mute1 = true;
				guiTexture.texture = Mute;
			} else {
				AudioListener.volume = 1;
				mute1 = false;
				guiTexture.texture = Unmute;
			}
		} 
	}
}
