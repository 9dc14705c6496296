/*
 * Runs a bus-selection screen in which the Next and Prev GUI buttons step BusCount through 1 to 5,
 * and BussCounting turns that count into one set Is_CamAt_BusN flag and a lock overlay. Update
 * eases GameCam toward the matching anchor every frame. Left clicks go to MovementControl, which
 * handles the Back, Next and Prev buttons and otherwise raycasts into the scene. Hitting a bus
 * either stores it in selectedBikeData and loads "Loading" with LEVELSELECTION as
 * Loading.levelName, or opens "Store" when that bus's PlayerPrefs unlock string isn't "true". GUI
 * sizes are written for a 1280x800 design page and scaled to the real screen.
 */
using UnityEngine;
using MelviMex;
public class BusSelection : MonoBehaviour
{
	/// <summary>
	/// The camera that Update pulls toward whichever CamAt_Bus anchor is selected.
	/// </summary>
	public GameObject GameCam;

	/// <summary>
	/// Anchor objects whose position and rotation are the camera's targets, one per bus.
	/// </summary>
	public GameObject CamAt_Bus1;
	public GameObject CamAt_Bus2;
	public GameObject CamAt_Bus3;
	public GameObject CamAt_Bus4;
	public GameObject CamAt_Bus5;

	/// <summary>
	/// Update tests these in order 1 to 5, so the first true flag wins; BussCounting keeps only one
	/// of them true for counts 1 to 5.
	/// </summary>
	public bool Is_CamAt_Bus1;
	public bool Is_CamAt_Bus2;
	public bool Is_CamAt_Bus3;
	public bool Is_CamAt_Bus4;
	public bool Is_CamAt_Bus5;

	public GUITexture Next_Btn;
	public GUITexture Prev_Btn;
	public GUITexture Back_Btn;

	public GUITexture SelectBus;


	/// <summary>
	/// Index 0 to 3 are the lock overlays for buses 2 to 5; the code touches only the first four
	/// entries, so the array needs at least four.
	/// </summary>
	public GUITexture[] TruckLocks;

	/// <summary>
	/// Design resolution that every size passed to GuiTextureSizer is measured against.
	/// </summary>
	float GUIPageWidth = 1280;
	float GUIPageHeight= 800;

	/// <summary>
	/// One-based index of the bus in view, from 1 to 5.
	/// </summary>
	int BusCount = 1;

	RaycastHit hit = new RaycastHit();
	Ray ray;
	// Use this for initialization
	void Start ()
	{		
		GuiTextureSizer(Next_Btn, 64, 64);
		GuiTextureSizer(Prev_Btn,64, 64);
		GuiTextureSizer(Back_Btn, 162, 93);
		GuiTextureSizer(SelectBus, 526, 78);

		Is_CamAt_Bus1 = true;
		Is_CamAt_Bus2 = false;
		Is_CamAt_Bus3 = false;
		Is_CamAt_Bus4 = false;
		Is_CamAt_Bus5 = false;

		// Every lock starts hidden because bus 1 is shown first and has no lock.
		for(int i = 0 ; i < 4 ; i ++)
		{
			GuiTextureSizer(TruckLocks[i], 188, 108);
			TruckLocks[i].gameObject.SetActive(false);
		}

		BusCount = 1;
		Check_CarLocks();
	}
	
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		// Scales a design-space size to the screen and keeps the inset origin at 0,0; a 64x64
		// button on 1920x1080 becomes 1920*64/1280 = 96 by 1080*64/800 = 86.4 pixels.
		GUITextureName.pixelInset = new Rect(0, 0, Screen.width * (GUITextureWidth/GUIPageWidth), Screen.height * (GUITextureHeight/GUIPageHeight));
	}

	void Check_CarLocks()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		// At either end of the range the button is dimmed to alpha 0.2 instead of 0.5, and the
		// count is clamped back into 1 to 5.
		if(BusCount >= 5)
		{	
			BusCount = 5;
			Next_Btn.guiTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0.2f);
		}
		else
		{
			Next_Btn.gameObject.SetActive(true);
			Next_Btn.guiTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0.5f);
		}

		if(BusCount <= 1)
		{	
			BusCount = 1;
			Prev_Btn.guiTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0.2f);
		}
		else
		{
			Prev_Btn.gameObject.SetActive(true);
			Prev_Btn.guiTexture.color = new Vector4(0.5f, 0.5f, 0.5f, 0.5f);
		}


		if(Input.GetMouseButtonDown(0))
		{
			MovementControl(Input.mousePosition);
		}	

		
		// Lerp by deltaTime*k covers a fraction of the remaining gap each frame, so the camera
		// eases in and slows near the anchor; with k = 2 at 60 fps each frame closes about 3.3% of
		// the gap.
		if(Is_CamAt_Bus1)
		{
			GameCam.transform.position = Vector3.Lerp(GameCam.transform.position, CamAt_Bus1.transform.position, Time.deltaTime * 1.5f);
			GameCam.transform.rotation = Quaternion.Lerp(GameCam.transform.rotation, CamAt_Bus1.transform.rotation, Time.deltaTime * 1.5f);
		}
		else if(Is_CamAt_Bus2)
		{
			GameCam.transform.position = Vector3.Lerp(GameCam.transform.position, CamAt_Bus2.transform.position, Time.deltaTime * 2);
			GameCam.transform.rotation = Quaternion.Lerp(GameCam.transform.rotation, CamAt_Bus2.transform.rotation, Time.deltaTime * 2);
		}
		else if(Is_CamAt_Bus3)
		{
			GameCam.transform.position = Vector3.Lerp(GameCam.transform.position, CamAt_Bus3.transform.position, Time.deltaTime * 1f);
			GameCam.transform.rotation = Quaternion.Lerp(GameCam.transform.rotation, CamAt_Bus3.transform.rotation, Time.deltaTime * 1f);
		}
		else if(Is_CamAt_Bus4)
		{
			GameCam.transform.position = Vector3.Lerp(GameCam.transform.position, CamAt_Bus4.transform.position, Time.deltaTime * 2);
			GameCam.transform.rotation = Quaternion.Lerp(GameCam.transform.rotation, CamAt_Bus4.transform.rotation, Time.deltaTime * 2);
		}
		else if(Is_CamAt_Bus5)
		{
			GameCam.transform.position = Vector3.Lerp(GameCam.transform.position, CamAt_Bus5.transform.position, Time.deltaTime * 1f);
			GameCam.transform.rotation = Quaternion.Lerp(GameCam.transform.rotation, CamAt_Bus5.transform.rotation, Time.deltaTime * 1f);
		}
	}

	void LoadOnBack()
	{
		Application.LoadLevel("Menu 1");
	}

	
	void MovementControl(Vector2 position)
	{
		// The fade needs an object named bgFadeObj with a BgFade component; the scene load is
		// delayed 0.5 s so the fade can play first.
		if(Back_Btn.GetScreenRect().Contains(position))
		{
			GameObject.Find("bgFadeObj").GetComponent<BgFade>().FadeOut();
			Invoke("LoadOnBack", 0.5f);
			print("HomeBtn Pressed");
		}	

		
		if(Next_Btn.GetScreenRect().Contains(position))
		{
			// Incrementing only below 5 keeps Next from passing the last bus.
			if(BusCount < 5)
			{
				BusCount++;
				print ("BusCount :"+BusCount);
				BussCounting();
			}
			print("NextBtn Pressed");
		}
		
		if(Prev_Btn.GetScreenRect().Contains(position))
		{
			print("PrevBtn Pressed");
			// BussCounting is called right after the change so the camera target and lock overlay
			// follow the new count.
			if(BusCount > 0)
			{	
				BusCount--;
				print ("BusCount :"+BusCount);
				BussCounting();
			}	
		}

		// A tap on a button only works that button; it does not also select a bus behind it.
		if(Back_Btn.GetScreenRect().Contains(position) || Next_Btn.GetScreenRect().Contains(position) || Prev_Btn.GetScreenRect().Contains(position))
			return;
		// Casts from the main camera through the click point, up to 200 units, and picks a bus by
		// the hit object's name.
		ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		if(Physics.Raycast(ray, out hit, 200))
		{
			// Bus 1 needs no unlock check.
			if(hit.transform.name == "Bus_1")
			{
				selectedBikeData.selectedbike = "Bus1";
				Loading.levelName = "LEVELSELECTION";
				Application.LoadLevel("Loading");
				print ("Truck 1 Selected");
			}
			if(hit.transform.name == "Bus_2")
			{
				// The unlock value is stored as a string; any other value, including a missing
				// key, sends the player to the Store scene.
				if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true")
				{
					selectedBikeData.selectedbike = "Bus2";
					Loading.levelName = "LEVELSELECTION";
					Application.LoadLevel("Loading");		
					print ("Truck 1 Selected");
				}
				else
				{
					Application.LoadLevel("Store");
				}
			}
			if(hit.transform.name == "Bus_3")
			{
				if(PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true")
				{
					selectedBikeData.selectedbike = "Bus3";
					Loading.levelName = "LEVELSELECTION";
					Application.LoadLevel("Loading");
					print ("Truck 1 Selected");
				}
				else
				{
					Application.LoadLevel("Store");
				}
			}
			if(hit.transform.name == "Bus_4")
			{
				if(PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true")
				{
					selectedBikeData.selectedbike = "Bus4";
					Loading.levelName = "LEVELSELECTION";
					Application.LoadLevel("Loading");
					print ("Truck 1 Selected");
				}
				else
				{
					Application.LoadLevel("Store");
				}
			}
			if(hit.transform.name == "Bus_5")
			{
				if(PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
				{
					selectedBikeData.selectedbike = "Bus5";
					Loading.levelName = "LEVELSELECTION";
					Application.LoadLevel("Loading");
					print ("Truck 1 Selected");
				}
				else
				{
					Application.LoadLevel("Store");
				}
			}

		}

	}
	
	/// <summary>
	/// Maps BusCount to its camera flag and lock overlay: for bus N from 2 to 5 only
	/// TruckLocks[N-2] may show, and it shows when that bus's unlock string isn't "true". For
	/// example, BusCount 4 sets Is_CamAt_Bus4 and shows TruckLocks[2] unless Truck4UnLocked is
	/// "true". A count outside 1 to 5 matches no branch and changes nothing.
	/// </summary>
	void BussCounting()
	{
		if(BusCount == 1)
		{
			Is_CamAt_Bus1 = true;
			Is_CamAt_Bus2 = false;
			Is_CamAt_Bus3 = false;
			Is_CamAt_Bus4 = false;
			Is_CamAt_Bus5 = false;

			for(int i = 0 ; i < 4 ; i ++)
			{
				TruckLocks[i].gameObject.SetActive(false);
			}
		}
		if(BusCount == 2)
		{
			Is_CamAt_Bus1 = false;
			Is_CamAt_Bus2 = true;
			Is_CamAt_Bus3 = false;
			Is_CamAt_Bus4 = false;
			Is_CamAt_Bus5 = false;

			for(int i = 0 ; i < 4 ; i ++)
			{
				if(i == 0)
				{
					if(PlayerPrefs.GetString(gameEnum.Truck2UnLocked) == "true")
					{
						TruckLocks[0].gameObject.SetActive(false);
					}
					else
					{
						TruckLocks[i].gameObject.SetActive(true);
					}
				}
				else
				{
					TruckLocks[i].gameObject.SetActive(false);
				}
			}
		}
		if(BusCount == 3)
		{
			Is_CamAt_Bus1 = false;
			Is_CamAt_Bus2 = false;
			Is_CamAt_Bus3 = true;
			Is_CamAt_Bus4 = false;
			Is_CamAt_Bus5 = false;
			for(int i = 0 ; i < 4 ; i ++)
			{
				if(i == 1)
				{
					if(PlayerPrefs.GetString(gameEnum.Truck3UnLocked) == "true")
					{
						TruckLocks[1].gameObject.SetActive(false);
					}
					else
					{
						TruckLocks[i].gameObject.SetActive(true);
					}
				}
				else
				{
					TruckLocks[i].gameObject.SetActive(false);
				}
			}
		}
		if(BusCount == 4)
		{	
			Is_CamAt_Bus1 = false;
			Is_CamAt_Bus2 = false;
			Is_CamAt_Bus3 = false;
			Is_CamAt_Bus4 = true;
			Is_CamAt_Bus5 = false;
			for(int i = 0 ; i < 4 ; i ++)
			{
				if(i == 2)
				{
					if(PlayerPrefs.GetString(gameEnum.Truck4UnLocked) == "true")
					{
						TruckLocks[2].gameObject.SetActive(false);
					}
					else
					{
						TruckLocks[i].gameObject.SetActive(true);
					}
				}
				else
				{
					TruckLocks[i].gameObject.SetActive(false);
				}
			}
		}
		if(BusCount == 5)
		{	
			Is_CamAt_Bus1 = false;
			Is_CamAt_Bus2 = false;
			Is_CamAt_Bus3 = false;
			Is_CamAt_Bus4 = false;
			Is_CamAt_Bus5 = true;
			for(int i = 0 ; i < 4 ; i ++)
			{
				if(i == 3)
				{
					if(PlayerPrefs.GetString(gameEnum.Truck5UnLocked) == "true")
					{
						TruckLocks[3].gameObject.SetActive(false);
					}
					else
					{
						TruckLocks[i].gameObject.SetActive(true);
					}
				}
				else
				{
					TruckLocks[i].gameObject.SetActive(false);
				}
			}
		}
	}

}
