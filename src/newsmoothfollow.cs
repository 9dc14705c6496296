/*
 * Drives the gameplay camera and the on-screen clock. Awake spawns the selected vehicle prefab
 * from Resources at Playerpos and takes the object named truck as the follow target. After 3 s, a
 * coroutine calls SkipIt, which sets JControlledCar.camview to 4, restarts the timer and sets
 * showbtns. Each frame, Update copies the view mode from JControlledCar.camview and picks a
 * behaviour: a slow lerp for level-complete and mode 5, an offset follow for mode 1, or the orbit
 * follow Cam for modes 2 to 4. OnGUI draws the time as mm:ss while showbtns is true.
 */
using UnityEngine;
using System.Collections;
using System;

public class newsmoothfollow  : MonoBehaviour
{
	public static int totalLoadCount;
	public Transform Player1;
	public Vector3 relCameraPos;
	private float relCameraPosMag;
	private Vector3 newPos;
	public static bool isnotReset=true;
	private int camviewvalue;
	private Vector3 camview1;
	private Vector3 driverposition;
	private Quaternion driverot;
	
	private GUITexture drivertex;
	private GameObject truck;
	private string selectedtruck;
	private GameObject playerpos;
	public string[] loads;
	
	public static bool showbtns;
	private GameObject driver1;
	private GameObject intropos;
	
	public static float startTime;
	public static float restSeconds;
	public static int roundedRestSeconds;
	private int displaySeconds;
	private int displayMinutes;
	
	public static float angle= 176;
	private  float distance = 18f;
	private  float height = 4f;
	private int countDownSeconds;
	private string text;
	private float waittime;
	private Font myFont;
	
	private GUIStyle myStyle = new GUIStyle();
    public float heightDamping = 4.0f;
    public float rotationDamping = 0.3f;
	
	public float smooth1= 6f;

	void Awake(){
    	relCameraPos= new Vector3(0,4,0);
		showbtns=false;
  		intropos = GameObject.Find("Introcam");

    	StartCoroutine(wait1(3f));

		string str = Application.loadedLevelName;
		// Substring(5) throws ArgumentOutOfRangeException if the loaded scene name has fewer than
		// five characters.
		string s2 = str.Substring(5);
		
		drivertex = GameObject.Find("driver").guiTexture;
		drivertex.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		drivertex.gameObject.SetActive(false);
		
		playerpos= GameObject.Find("Playerpos");
		selectedtruck = selectedBikeData.selectedbike;
		// Only a null selection falls back to Bus1.
		if(selectedtruck == null)
		{
		selectedtruck = "Bus1";
		}
		
		truck= Instantiate(Resources.Load(selectedtruck))as GameObject;
		truck.transform.position = playerpos.transform.position;
		truck.transform.rotation = playerpos.transform.rotation;
		
		
		//Current CarPosition
		Player1 = GameObject.Find("truck").transform;
		
		
		myFont = Resources.Load("ALLSTAR4_2")as Font;
		
		
		driver1=GameObject.Find("Driverposition1");
		
		
		// angle is static and keeps its last value across scene loads, so it is reset here for
		// each level.
		angle= 180f;
		
		if(JControlledCar.currentlevel == 1)
		{
			StartCoroutine(waitToRemoveHelp());
		}
			
	}
	
	/// <summary>
	/// After the 2 s wait, each element fades in over 1 s starting 1 s later, so it is fully shown
	/// 4 s after the call; it fades out over 1 s starting 7 s after the call.
	/// </summary>
	IEnumerator waitToRemoveHelp()
	{
		yield return new WaitForSeconds(2);
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1 , "easetype", "easeincubic"));
		iTween.FadeTo(JControlledCar.HelpPop.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 5 , "easetype", "easeincubic"));
		iTween.FadeTo(JControlledCar.instructions.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 1 , "easetype", "easeincubic"));
		iTween.FadeTo(JControlledCar.instructions.gameObject, iTween.Hash("alpha", 0, "time", 1, "delay", 5 , "easetype", "easeincubic"));
	}
	/// <summary>
	/// The camviewvalue set here lasts only until the next Update copies JControlledCar.camview;
	/// SkipIt runs only if nothing set showbtns during the wait.
	/// </summary>
	IEnumerator wait1(float sec)
	{
		camviewvalue=1;
		yield return new WaitForSeconds(sec); 
		if(!showbtns)
		{
			print("3 secs ove Show Bnts");
			JControlledCar.camview=4;
			SkipIt();
			if(!showbtns)
			{
			}
		}
	}
	
	/// <summary>
	/// Static so other scripts can end the intro: it sets the camera mode, restarts the clock
	/// origin, then enables the buttons.
	/// </summary>
	public static void SkipIt()
	{
		JControlledCar.camview=4;
		ResetTimer();
		showbtns=true;
		JControlledCar.isskip=false;
		print("Skip It");
		
	}
	void Update()
	{
		print("camvieew"+camviewvalue);
		// Until showbtns is set, the touch controls are hidden again every frame.
		if(!showbtns)
		{
			multitouch.controls.SetActive(false);
		}
		
		if(JControlledCar.isskip)
		{
		}
		
		camviewvalue=JControlledCar.camview;
		driverposition= JControlledCar.drivepos;
		driverot= JControlledCar.driverrotation;
		
		
		// Level complete: the camera drifts toward Driverposition1, about 0.8% of the remaining
		// gap per frame at 60 fps, and turns to the object named offflight; -1 skips the mode
		// branches below unless passcamera sets mode 1.
		if(JControlledCar.levelcomplete)
		{
			transform.position = Vector3.Lerp(transform.position,driver1.transform.position,0.5f * Time.deltaTime);	
			camviewvalue=-1;
			Player1 = GameObject.Find("offflight").transform;
			SmoothLookAt();
		}
		if(camviewvalue == 5)
		{
			showbtns=false;
			transform.position = Vector3.Lerp(transform.position,Player1.position,0.5f * Time.deltaTime);	
			SmoothLookAt();
			transform.camera.farClipPlane = 500f;
		}
		
		if(JControlledCar.passcamera)
		{
			transform.camera.farClipPlane = 250f;
			camviewvalue=1;
		}
		
		if(camviewvalue == 1)
		{
			transform.camera.farClipPlane = 250f;
			// The x offset scales with frame time: at 60 fps it is about -4.2, so the goal offset
			// varies with frame rate.
			camview1 = new Vector3(-250*Time.deltaTime,13f,-20f);
			relCameraPos = Vector3.Lerp(relCameraPos,camview1,0.5f * Time.deltaTime);
			if (JControlledCar.passcamera){
				// newPos comes from the previous frame's checkpoint loop at the end of Update.
				transform.position = Vector3.Lerp(transform.position,newPos,smooth1/5*Time.deltaTime);
			}
			SmoothLookAt();
			drivertex.gameObject.SetActive(false);
			camera.fieldOfView = 60;
		}
		else if(camviewvalue == 2)
		{
			transform.camera.farClipPlane = 250f;
			angle= 180f;
			height = 7f;
			distance = 18f;
			Cam();
		}
		else if(camviewvalue == 4 )
		{
			transform.camera.farClipPlane = 250f;
			angle= 180f;
			height = 7f;
			distance = 18f;
			Cam();
		}
		else if(camviewvalue == 3)
		{
			transform.camera.farClipPlane = 250f;
			height = 12f;
			distance = 18f;
			Cam();
		}
		
		// relCameraPosMag is never assigned in this class, so it is 0 and playerCenterPos equals
		// the target position.
		Vector3 cameraCenterPos = Player1.position + relCameraPos;
  		Vector3 playerCenterPos = Player1.position + Vector3.up * relCameraPosMag;
  		Vector3[] checkPoints = new Vector3[5];
  		checkPoints[0] = cameraCenterPos;
  		checkPoints[1] = Vector3.Lerp(cameraCenterPos, playerCenterPos, 0.25f);
  		checkPoints[2] = Vector3.Lerp(cameraCenterPos, playerCenterPos, 0.5f);
  		checkPoints[3] = Vector3.Lerp(cameraCenterPos, playerCenterPos, 0.75f);
  		checkPoints[4] = playerCenterPos;
		
	  
		// ViewingPosCheck returns true on its first call, so the loop stops at checkPoints[0] and
		// newPos becomes the target position plus relCameraPos.
		for (int i=0; i<checkPoints.Length ; i++)
		{
    		if (ViewingPosCheck(checkPoints[i]))
      		break;
		}
	 }
	
	bool ViewingPosCheck (Vector3 checkPos)
	{
		newPos=checkPos;
		return true;
	
	}
  	
	void SmoothLookAt()
	{
		Vector3 relPlayerPosition = Player1.position - transform.position;
		Quaternion lookRotation= Quaternion.LookRotation(relPlayerPosition,Vector3.up);
		
		// With smooth1 = 6 at 60 fps, each frame turns about 10% of the remaining rotation toward
		// the target.
		transform.rotation = Quaternion.Lerp(transform.rotation,lookRotation,smooth1 * Time.deltaTime);
	}
	
	void OnGUI()
	{
		myStyle.font = myFont;
	    myStyle.normal.textColor = Color.white;
	    myStyle.fontSize = 20;
		
		if(showbtns)
		{
		 // countDownSeconds is never assigned here, so it stays 0 and restSeconds is minus the
		 // elapsed time. For example, 75.3 s gives -75.3, which rounds up to -75; Abs gives 15
		 // seconds and 1 minute, shown as 01:15.
		 float t = Time.time - startTime;
		 restSeconds = countDownSeconds - t;
		
		
			if (restSeconds == 60)
			{
				print("One Minute Left");
			}
			
			if (restSeconds == 0)
			{
			}
			
			
			roundedRestSeconds = Mathf.CeilToInt(restSeconds);
			displaySeconds = Math.Abs(roundedRestSeconds % 60); 
			displayMinutes = Math.Abs(roundedRestSeconds / 60);
				text = string.Format("{0:00}:{1:00}", displayMinutes, displaySeconds );

			GUI.Label(new Rect(Screen.width/2 -100, Screen.height/20, Screen.width/3, Screen.height/3),text,myStyle);
		}
	}
	
	/// <summary>
	/// Stores the clock origin that OnGUI subtracts from Time.time.
	/// </summary>
	public static void ResetTimer()
	{
		startTime = Time.time;
	}
	
	      void Cam()
		 {    
			// A missing or destroyed target converts to false, so the camera stays where it is.
			if (!Player1)
		  	return;
		 
			// Calculate the current rotation angles
			float wantedRotationAngle = Player1.eulerAngles.y - angle;
			float wantedHeight = Player1.position.y + height;
			 
			float currentRotationAngle = transform.eulerAngles.y;
			float currentHeight = transform.position.y;
			 
			// Dampen the rotation around the y-axis
			currentRotationAngle = Mathf.LerpAngle(currentRotationAngle, wantedRotationAngle , rotationDamping * Time.deltaTime);
			 
			// Dampen the height
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, heightDamping * Time.deltaTime);
			 
			// Convert the angle into a rotation
			var currentRotation = Quaternion.Euler (0, currentRotationAngle, 0);
			 
			// Set the position of the camera on the x-z plane to:
			// distance meters behind the target
			transform.position = Player1.position;
			// With angle 180, the yaw is the target's yaw minus 180. For a target facing +z, the
			// rotated forward is (0,0,-1), so the camera sits 18 units ahead of the target and
			// looks back at it.
			transform.position -= currentRotation * Vector3.forward * distance;
			 
			// Set the height of the camera
			transform.position = new Vector3(transform.position.x,currentHeight,transform.position.z);
			 
			// Always look at the target
			transform.LookAt(Player1);
	      }
}
