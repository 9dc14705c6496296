/*
 * Gives the object a Self-Illumin/Diffuse material that shows "arrowtex", then each frame shows
 * "pbox1" while JControlledCar.levelcomplete is true.
 */
using UnityEngine;

public class descarrowcolor : MonoBehaviour {
	private Texture2D before;
	private Texture2D after;
	private Shader shader1;

	// Use this for initialization
	void Start () 
	{
		before = Resources.Load("arrowtex") as Texture2D;
		after = Resources.Load("pbox1") as Texture2D;
		
		if(JControlledCar.currentlevel != 5 && JControlledCar.currentlevel != 9)
		{
			shader1 = Shader.Find ("Self-Illumin/Diffuse");
		}
		else
		{
			shader1 = Shader.Find ("Self-Illumin/Diffuse");
		}

		renderer.material.shader = shader1;
		renderer.material.mainTexture = before;
	}

	// Update is called once per frame

	void Update ()
	{
		// The texture is set again every frame, so it goes back to "arrowtex" if levelcomplete
		// turns false.
		if(JControlledCar.levelcomplete)
		{
			renderer.material.mainTexture = after;
		}
		else
		{
			renderer.material.mainTexture = before;
		}
	}
}
