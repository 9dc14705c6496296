using UnityEngine;

/// <summary>
/// Gear control on screen: a tap switches between drive and reverse (swipegear) and swaps the texture.
/// </summary>
public class changetexture : MonoBehaviour {
	public static bool swipegear;
	public static bool park;
	public static bool isright;
	public Texture2D driveTexture;
	public Texture2D reverseTexture;

	void Start () {
		swipegear = false;
		guiTexture.texture = driveTexture;
	}

	void Update () {
		if (Input.GetMouseButtonDown(0) && guiTexture.HitTest(Input.mousePosition)) {
			swipegear = !swipegear;
			guiTexture.texture = swipegear ? reverseTexture : driveTexture;
		}
	}
}
