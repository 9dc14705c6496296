using UnityEngine;

public class backlight : MonoBehaviour {
	private Shader shader1;

	// Use this for initialization

	void Start () 
	{
		shader1 = Shader.Find ("Self-Illumin/Diffuse");
	}

	// Update is called once per frame

	void Update ()
	{
		// Loads the texture each frame; Resources.Load hands back the already loaded asset after
		// the first call.
		if(multitouch.deAccelG)
		{
			transform.renderer.material.mainTexture = Resources.Load("colors/f11") as Texture2D;
		}
		else
		{
			transform.renderer.material.mainTexture = Resources.Load("colors/451") as Texture2D;
		}
	}
}
