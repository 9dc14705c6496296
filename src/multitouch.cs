/*
 * Turns touch, mouse and arrow-key input into static flags, accelG and deAccelG, that other
 * scripts read. Touches and a held mouse button are hit-tested against the drive and brake
 * GUITextures, which swap to pressed textures and go back on mouse-up. Hit tests run only while
 * the static controls object is active, and Start hides it.
 */
using UnityEngine;

public class multitouch : MonoBehaviour {

	public static bool accelG;
	public static bool deAccelG;

	public static bool gearG;
	
	public Texture AccelDown;
	public Texture AccelUp;
	public Texture BreakDown;
	public Texture BreakUp;
	
	public GUITexture Gbrake;
	public GUITexture GDrivee;

	private GameObject gearsetup;
	public bool DriveBackwards;
	public bool Drive;
	
	private int BTouchCount;
	private bool Released;
	public static GameObject controls;

	private void MovementControl(Vector2 position)
	{	
		if (controls.activeInHierarchy)
		{
			if (GDrivee.GetScreenRect().Contains(position))
			{
				GDrivee.texture = AccelDown;
				accelG = true;
			}
			
			if (Gbrake.GetScreenRect().Contains(position))
			{
				Gbrake.texture = BreakDown;
				deAccelG = true;
			}
		}
	}
	
	void Start()
	{
		gearG = false;
			GDrivee.pixelInset = new Rect(0, 0, Screen.width/9 , Screen.height/3.5f);
			Gbrake.pixelInset = new Rect(0, 0, Screen.width/12 , Screen.height/6);
			
			controls = GameObject.Find("NewPlayareabtns");
			controls.SetActive(false);
	}

	private void Update()
	{
		// Clearing both flags at the top of each frame means a flag is true only in frames where a
		// finger, the mouse or a key is still held.
		accelG = false;
		deAccelG = false;

		Input.multiTouchEnabled = true;

		for (int a=0; a < Input.touchCount; a++){
			MovementControl(Input.touches[a].position);
		}

		if (Input.GetMouseButton(0))
		{
			MovementControl(Input.mousePosition);
		}
			
		if (Input.GetMouseButtonUp(0))
		{
			
			GDrivee.texture = AccelUp;
			Gbrake.texture = BreakUp;

		}
	
		if (Input.GetKey(KeyCode.UpArrow))
		{
			
			accelG = true;
		}
		
		if (Input.GetKey(KeyCode.DownArrow))
		{
			deAccelG = true;
		}
	
	}
	
	void OnMouseDrag()
	{
		
	}

}
