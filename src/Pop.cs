/*
 * While StartAnimation is true, steps the material's horizontal texture offset by one eighth every
 * AnimationSpeed seconds; the first step comes after intTimer seconds.
 */
using UnityEngine;

public class Pop : MonoBehaviour
{
	public bool StartAnimation;
	public bool ToLeft;
	public float offset ;
	public float AnimationSpeed = 1.0f;
	public float intTimer = 1; 



	void Update()
	{

		if(StartAnimation)
		{
			intTimer -= Time.deltaTime;
			if(intTimer <= 0)
			{
				intTimer = AnimationSpeed;
				offset += 0.125f;
				renderer.material.mainTextureOffset = new Vector2(offset, renderer.material.mainTextureOffset.y);
			}
		}
		
		
	}
}
