/*
 * Shows "pbox" with a Transparent/Diffuse shader, or Self-Illumin/Diffuse on levels 3, 7 and 10,
 * and switches to "pbox1" each frame while either completion flag on JControlledCar is true.
 */
using UnityEngine;

public class destcolor : MonoBehaviour {
	private Texture2D before;
	private Texture2D after;
	private Shader shader1;

	// Use this for initialization
	void Start () 
	{
		before = Resources.Load("pbox") as Texture2D;
		after = Resources.Load("pbox1") as Texture2D;

		if(JControlledCar.currentlevel != 3 && JControlledCar.currentlevel != 7 && JControlledCar.currentlevel != 10)
		{
			shader1 = Shader.Find ("Transparent/Diffuse");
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
		// Either flag is enough; the texture reverts to "pbox" once both are false.
		if(JControlledCar.levelcomplete || JControlledCar.lvlcomplete)
		{
			renderer.material.mainTexture = after;
		}
		else
		{
			renderer.material.mainTexture = before;
		}
	}
}
