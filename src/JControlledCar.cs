/*
 * Drives the player's bus from touch-control flags held by other scripts, turns them into steering
 * and acceleration for the inherited HandleMotor, and can shift gears automatically with ShiftUp
 * and ShiftDown. Awake finds scene objects by name, and Update, the collision handlers and OnGUI
 * all rely on those references. Each frame, checkdestinations sets the destinaion flags, and a
 * coroutine then runs a stop: it freezes the bus, opens the doors, waits and hands control back.
 * Obstacle damage, character or AI-car contact and the final stop decide whether the fail or
 * complete scene loads.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


public class JControlledCar : JCar
{

	private bool isaccelarate = false;
	private bool isbrake = false;
	private float steeringangle;
	private bool isreverse = false;
	public static bool levelfail = false;
	public static bool levelcomplete = false;
	
	
	private string Gearvalue;
	
	/// <summary>
	/// Awake sets this to 5, and the camera button in OnGUI then cycles it between 2 and 3; 2 hides
	/// the rear view and 3 shows the rotate buttons.
	/// </summary>
	public static int camview;
	private bool ispark = false;
	
	private GameObject driver;
	public static Vector3 drivepos;
	public static Quaternion driverrotation;
	/// <summary>
	/// Set each frame to the negated newsmoothfollow.roundedRestSeconds.
	/// </summary>
	public static float timeseconds;
	
	/// <summary>
	/// Parsed in Awake from the loaded scene name, and used to pick night levels, the level-1 help
	/// popup and whether the complete scene loads.
	/// </summary>
	public static int currentlevel;
	private string levelname;
	private GUITexture pausebg;
	public static bool gamepause;
	public GUIStyle pauseStyle;
	private GUITexture pausesymbol;
	private Texture2D camsymbol;
	public Texture2D startBtn;
	private Texture2D crotate;
	private Texture2D acrotate;
	
	public static GameObject HelpPop;
	public static GameObject instructions;
	
	private GameObject light1;
	
	private GameObject backfire;
	
	
	private GameObject dest1;
	private GameObject dest2;
	private GameObject dest3;
	
	private GameObject doorop;
	private GameObject doorcl;
	private GameObject takeoffpass;
	
	private GUITexture damage;
	private Camera rearcamera;
	
	private GameObject char2;
	
	private GUITexture camborder;
	
	private GUITexture skip;
	public static bool isskip;
	private GUIText health;
	private GameObject dest;
	
	public static bool lvlcomplete;
	
	
	private bool obsOnTruck = false;
	
	
	private bool showStart = false;
	
	
	/// <summary>
	/// Set true in OnGUI once the buttons show, and set false again by LevelFail.
	/// </summary>
	public static bool disableLoadDrag;
	private bool fronthit = false;
	private bool backhit = false;
	private GameObject frontwheel;
	private GameObject backwheel;
	
	private GameObject bus1obj;
	private GameObject bus2obj;
	private GameObject bus3obj;
	private GameObject bus4obj;
	
	void Awake(){
		
		
		
		ispaused=false;
		
		
		health=GameObject.Find("Health").guiText;
		health.fontSize=Screen.width/35;
		
		isskip=false;
		skip=GameObject.Find("skip").guiTexture;
		// The skip texture covers the whole screen, so any tap on it while it is active counts as
		// a skip.
		skip.guiTexture.pixelInset=new Rect(0,0,Screen.width,Screen.height);
		
		
		camborder=GameObject.Find("cameraborder").guiTexture;
		camborder.guiTexture.texture=Resources.Load("frame") as Texture2D;
		camborder.gameObject.SetActive(false);
		
		rearcamera=GameObject.Find("Rearcamera").camera;
		rearcamera.gameObject.SetActive(false);
		
		
		isreverse=false;
		
		
		
		backfire=GameObject.Find("BackFire");
		
		camview=5;
		pausesymbol=GameObject.Find("pause").guiTexture;
	
		pausesymbol.guiTexture.texture=Resources.Load("pause1") as Texture2D;
		pausesymbol.pixelInset=new Rect(0, 0, Screen.width/16, Screen.width/16);
		camsymbol=Resources.Load("camera") as Texture2D;
		
		pausebg=GameObject.Find("pausescreen").guiTexture;
		
		
		
		pausebg.pixelInset =new Rect(Screen.width/20, -Screen.width/7, Screen.width/1.75f, Screen.width/4);
		
		pausebg.gameObject.SetActive(false);
		
		ispark = false;
		
		disableLoadDrag=false;
		
		levelname=Application.loadedLevelName;
		// Drops the first five characters and parses the rest, so a scene named "Level4" gives 4;
		// int.Parse throws if the remainder is not a number.
		string intlvl=levelname.Substring(5);
		currentlevel=int.Parse(intlvl);
		
		// The help popup and instructions exist only on level 1; MovementControl checks the same
		// level before touching HelpPop.
		if(currentlevel==1){
			HelpPop=GameObject.Find("helpPop");
			HelpPop.guiTexture.pixelInset=new Rect(0,0,Screen.width/1.6f,Screen.width/4);
			// Slides the popup to y 0.35 over half a second, after a 0.1 second delay.
			iTween.MoveTo(HelpPop.gameObject,iTween.Hash("y",0.35f,"time",.5,"delay",.1,"easetype","easeOutQuint"));
			
			instructions=GameObject.Find("instructions");
			instructions.guiTexture.pixelInset=new Rect(0,0,Screen.width/1.6f,Screen.width/4);
			
			
		}
		
		
		startBtnTex=Resources.Load("startBtn") as Texture2D;
		
		light1=GameObject.Find("buslights");
		
		
		levelcomplete = false;
		lvlcomplete = false;
		
		dest=GameObject.Find("Destination8");
		
		
		doorop=GameObject.Find("dooropen");
		doorcl=GameObject.Find("doorclose");
		
		bus1obj = GameObject.Find("bus1trig");
		bus2obj = GameObject.Find("bus2trig");
		bus3obj = GameObject.Find("bus3trig");
		bus4obj = GameObject.Find("bus4trig");
		
		// Doors start closed; dooropen and doorclose only swap which of the two objects is active.
		doorcl.gameObject.SetActive(true);
		doorop.gameObject.SetActive(false);
		
		dest1move=false;
		dest2move=false;
		dest3move=false;
		
		takeoffpass=GameObject.Find("Takeoffpass");
		// Stays hidden until the final stop's wait coroutine shows it.
		takeoffpass.gameObject.SetActive(false);
		
		
		damage=GameObject.Find("damagebar").guiTexture;
		damage.guiTexture.texture=Resources.Load("d1") as Texture2D;
		damage.guiTexture.pixelInset=new Rect(0,0,Screen.width/5,Screen.width/30);
		char2=GameObject.Find("characters2");
		
		passcamera=false;
		
		
	}
	public bool automatic = true;
	public float shiftDownRPM = 1500;
	public float shiftUpRPM = 2700;
	/// <summary>
	/// Each obstacle hit takes 30, so 90 steps through 60 and 30 to 0, which matches the exact
	/// values Update checks for the damage textures and for failing.
	/// </summary>
	int damagecount=90;

	private Vector3 pausePos=new Vector3(.21f,.3f,1);
	
	void Update()
	{
		
		
		// Runs first so the stop logic below sees which destination markers are active this frame.
		checkdestinations();
		if(Input.GetKeyDown(KeyCode.PageUp))
		{
			ShiftUp();
		}
		if(Input.GetKeyDown(KeyCode.PageDown))
		{
			ShiftDown();
		}
		if(Input.GetKeyDown(KeyCode.G))
		{
			automatic = !automatic;
		}
		// T cycles the drive Front to All to Back to Front, then clears motor and brake torque on
		// every wheel before the next HandleMotor call.
		if(Input.GetKeyDown(KeyCode.T))
		{
			switch (wheelDrive)
			{
				case JWheelType.Front:
					wheelDrive = JWheelType.All;
					break;
				case JWheelType.Back:
					wheelDrive = JWheelType.Front;
					break;
				case JWheelType.All:
				 wheelDrive = JWheelType.Back;
				 break;
			}
		 
		 foreach (JCar.WheelData wheel in wheels)
		 {
			 WheelCollider wc = wheel.col;
			 wc.motorTorque = 0f;
			 wc.brakeTorque = 0f;
			 
		 }
		}
		
		// Looked up by name every frame, so the object must exist in every scene that uses this
		// script.
		driver=GameObject.Find("Driverposition");
		drivepos=driver.transform.position;
		
		
		levelname=Application.loadedLevelName;
		// Levels 3, 7 and 10 are night levels: bus lights on and night textures for the rotate
		// buttons. Other levels get the day textures.
		if(currentlevel==3 || currentlevel==7 || currentlevel==10){
			crotate=Resources.Load("rotatenight") as Texture2D;
			acrotate=Resources.Load("rotate1night") as Texture2D;
		
			light1.gameObject.SetActive(true);
		}
		else{
			crotate=Resources.Load("rotate") as Texture2D;
			acrotate=Resources.Load("rotate1") as Texture2D;
			light1.gameObject.SetActive(false);
		}
		
		// Input comes from static fields of the touch-control scripts, not from this object.
		isaccelarate=multitouch.accelG;
		isbrake=multitouch.deAccelG;
		steeringangle=steerworking.wheelAngle;
		isreverse=changetexture.swipegear;
		ispark=changetexture.park;
		
		
		timeseconds=-newsmoothfollow.roundedRestSeconds;
		
		
		
		
		float steering = 0f;
		float acceleration = 0f;
		
		if(camview==2){
			rearcamera.gameObject.SetActive(false);
			camborder.gameObject.SetActive(false);
		}
		
		// Here reverse gives a positive acceleration (8) and forward a negative one (-7.5, or -6.8
		// unless changetexture.isright); reversing also shows the rear camera unless camview is 2
		// or the pause screen is up.
		if(isaccelarate){
			
			
			if(isreverse){
				
				
				
				if(camview!=2 && !pausebg.gameObject.activeInHierarchy){
				
					camborder.gameObject.SetActive(true);
					camborder.guiTexture.pixelInset=new Rect(-Screen.width/18,0,Screen.width/2.5f,Screen.width/3.5f); 
					rearcamera.gameObject.SetActive(true);
				}
				
				
				
				acceleration= 8f;
				
			}
			else{
				
				rearcamera.gameObject.SetActive(false);
				camborder.gameObject.SetActive(false);
				
				if(changetexture.isright){
					acceleration = -7.5f;
				}
				else{
					acceleration = - 6.8f;
				}
			}
			rigidbody.drag=.5f;
		}else if((isbrake&&(acceleration >= 0))){
			acceleration=0;
			rigidbody.drag=2f;
		}
		
		
		
		// Clamps the wheel angle to ±100 and maps it to -1..1 with the sign flipped, so 50 gives
		// -0.5 and 250 gives -1.
		steering = -Mathf.Clamp(steeringangle,-100,100) / 100;
		
		// Off Android the keyboard axis replaces the touch steering, unless checkForActive is set
		// and inactive.
		if (checkForActive == null || checkForActive.active) 
		{
			if (Application.platform != RuntimePlatform.Android ) 
				steering = Input.GetAxis("Horizontal");
		}
			
		// The else-if chain allows at most one automatic shift per frame.
		if (automatic && CurrentGear == 1 && acceleration < 0) //if in low gearand pressing down, then shift down to N
		{
			ShiftDown();
		}
		else if (automatic && CurrentGear == 0 && acceleration > 0) //if in N gear and pressing up, then shift up to low
		{
			ShiftUp();
		}
		else if (automatic && MotorRPM > shiftUpRPM && acceleration > 0) //if too fast, then shift up
		{
			ShiftUp();
		}
		else if (automatic && MotorRPM < shiftDownRPM && CurrentGear > 1) //if too slow, then shift down
		{
			ShiftDown();
		}
		if (automatic && CurrentGear == 0)
		{
			acceleration = -acceleration; //in N mode, the pedals are in reverse
			
		}
		
		HandleMotor(steering, acceleration);
		
		
		
		
		
		// Taps go to MovementControl unless the more-games view is showing.
		if(Input.GetMouseButtonDown(0)){
			
			if(!WebViewTest.ismoreGamesShowing)
				MovementControl(Input.mousePosition);
		}
		
		// True whenever destinaion1 is set, whatever the other two flags are. The stop completes
		// only when both the front and back checkers report this stop's markers, and starts once:
		// ctrl stays 1 until the wait ends and the marker goes off.
		if((destinaion1 && !destinaion2 && !destinaion3)||(destinaion1 && destinaion2 && !destinaion3)||(destinaion1 &&!destinaion2 && destinaion3)||(destinaion1 && destinaion2 && destinaion3)){
			if(ctrl==0 && ((frontcheck.isfront=="checkfront1" && backcheck.isback=="checkback1")||backcheck.isback=="checkback1" && frontcheck.isfront=="checkfront1")){
				// This clears the flag only for the rest of this frame, since checkdestinations
				// sets it again while the marker stays active; ctrl, set to 1 before the
				// coroutine's first yield, is what blocks a second start.
				destinaion1=false;
				StartCoroutine(waitforpassengers1(6));
				
				print("dest1 finished");
				
			}
			
		}
		if((destinaion2 && !destinaion1 && !destinaion3)||(destinaion2 && !destinaion1 && destinaion3)||(destinaion2 && destinaion1 && !destinaion3)||(destinaion2 && destinaion1 && destinaion3)){
			// Same rule for stop 2, guarded by cntrl2.
			if(cntrl2==0 && ((frontcheck.isfront=="checkfront2" && backcheck.isback=="checkback2")||backcheck.isback=="checkback2" && frontcheck.isfront=="checkfront2"))
			{
				destinaion2=false;
				StartCoroutine(waitforpassengers2(6));
				
				print("dest2 finished");
			}
			
		}
		if((!destinaion2 && !destinaion1 && destinaion3)||(destinaion2 && !destinaion1 && destinaion3)||(!destinaion2 && destinaion1 && destinaion3)||(destinaion2 && destinaion1 && destinaion3)){
			// Same rule for stop 3, guarded by cntrl3.
			if(cntrl3==0 && ((frontcheck.isfront=="checkfront3" && backcheck.isback=="checkback3")||backcheck.isback=="checkback3" && frontcheck.isfront=="checkfront3")){
				destinaion3=false;
				StartCoroutine(waitforpassengers3(6));
				
				print("dest3 finished");
			}
			
		}else if(!destinaion1 && !destinaion2 && !destinaion3){
			
			// Reached only when no destination marker is active; ctrlf goes to 1 inside wait
			// before its first yield, so the final sequence starts once.
			if(ctrlf==0 && ((frontcheck.isfront=="checkfrontfinal" && backcheck.isback=="checkbackfinal")|| backcheck.isback=="checkbackfinal" && frontcheck.isfront=="checkfrontfinal")){
				levelcomplete=true;
				rearcamera.gameObject.SetActive(false);
				StartCoroutine(wait(3f));
				
				
				print("levelcomplete");
			}
		}
		// Damage texture and failure follow the exact values 60, 30 and 0 that 30-point hits
		// produce.
		if(damagecount==0)
			LevelFail();
		if(damagecount==60)
			damage.texture=Resources.Load("d2") as Texture2D;
		if(damagecount==30)
			damage.texture=Resources.Load("d3") as Texture2D;
		
		
	}
	void OnCollisionEnter(Collision col)
	{
		
		
		
		
		
		// Loads the fail scene directly, without the flag changes LevelFail makes.
		if(col.gameObject.tag=="AICar")
		{
			Application.LoadLevel("levelfail");
			
		}
		if(col.gameObject.name=="obstacle")
		{
			// Places the backfire effect at this bus's collider that made contact; OnCollisionExit
			// hides it again.
			backfire.transform.position=col.contacts[0].thisCollider.transform.position;
			backfire.gameObject.SetActive(true);
			damagecount-=30;
			Handheld.Vibrate();
		}
		if(col.gameObject.tag=="character1" || col.gameObject.tag=="wpcharacter" || col.gameObject.tag=="character2" || col.gameObject.tag=="character3"){
			LevelFail();
		}
	}
	void OnCollisionExit(Collision colex)
	{
		if(colex.gameObject.name=="obstacle")
		{
			backfire.transform.position=new Vector3(0,0,0);
			backfire.gameObject.SetActive(false);
		}
	}
	
	/// <summary>
	/// Static so other scripts can fail the level; the lines after LoadLevel still run within this
	/// call.
	/// </summary>
	public static void LevelFail(){
		levelfail = true;
		print("levelFailed");
		
		Application.LoadLevel("levelfail");
		
		waypoints.islanded=false;
		disableLoadDrag=false;
		
	}
	
	
	void OnTriggerEnter(Collider cold)
	{
		
		
		if(cold.gameObject.name == "front"){
			
			fronthit=true;
			
			
			print("front "+fronthit);
		}
		if(cold.gameObject.name=="back"){
			
			backhit=true;
			
		}
		
		if(cold.gameObject.tag=="LevelFailCollider")
		{
			Application.LoadLevel("levelfail");
		}
		
		// Each bus trigger sets its wpobstacle flag and disables its own object, so it fires only
		// once.
		if(cold.gameObject.name=="bus1trig")
		{
			wpobstacle.bus1trigger=true;
			bus1obj.gameObject.SetActive(false);
		}
		
		if(cold.gameObject.name=="bus2trig")
		{
			wpobstacle.bus2trigger=true;
			bus2obj.gameObject.SetActive(false);
		}
		
		if(cold.gameObject.name=="bus3trig")
		{
			wpobstacle.bus3trigger=true;
			bus3obj.gameObject.SetActive(false);
		}
		
		if(cold.gameObject.name=="bus4trig")
		{
			wpobstacle.bus4trigger=true;
			bus4obj.gameObject.SetActive(false);
		}
	}
	
	void dooropen(){
		
		doorop.gameObject.SetActive(true);
		doorcl.gameObject.SetActive(false);
	}
	void doorclose(){
		
		doorop.gameObject.SetActive(false);
		doorcl.gameObject.SetActive(true);
		
		
	}
	
	
	private int ctrl=0;
	/// <summary>
	/// Freezes the bus with drag 1000, hides the controls and opens the doors, then after sec
	/// seconds closes them and restores control. It also hides dest1, so checkdestinations clears
	/// destinaion1 from then on.
	/// </summary>
	IEnumerator waitforpassengers1(float sec)
	{
		dest1move=true;	
		newsmoothfollow.showbtns=false;
		multitouch.controls.gameObject.SetActive(false);
		rigidbody.drag=1000;
		
		if(ctrl==0){
			dooropen();
			ctrl=1;
			
		}
		passcamera=true;
		
		yield return new WaitForSeconds(sec);
		if(ctrl==1)
		{
			doorclose();
			ctrl=0;
		}
		
		passcamera=false;
		dest1.gameObject.SetActive(false);
		multitouch.controls.gameObject.SetActive(true);
		rigidbody.drag=.5f;
		newsmoothfollow.showbtns=true;
		moveto.dest1crowd=false;
		
		
	}
	
	private int cntrl2=0;
	/// <summary>
	/// Same sequence as waitforpassengers1 for stop 2, using cntrl2 and dest2.
	/// </summary>
	IEnumerator waitforpassengers2(float sec)
	{
		dest2move=true;
		newsmoothfollow.showbtns=false;
		multitouch.controls.gameObject.SetActive(false);
		rigidbody.drag=1000;
		
		if(cntrl2==0){
			dooropen();
			cntrl2=1;
			
		}
		passcamera=true;
		
		yield return new WaitForSeconds(sec);
		if(cntrl2==1)
		{
			doorclose();
			cntrl2=0;
		}
		
		passcamera=false;
		dest2.gameObject.SetActive(false);
		multitouch.controls.gameObject.SetActive(true);
		rigidbody.drag=.5f;
		newsmoothfollow.showbtns=true;
		moveto.dest1crowd=false;
		print("after wait");
		
	}
	
	private int cntrl3=0;
	/// <summary>
	/// Same sequence for stop 3, using cntrl3 and dest3, with passcamera set before the doors open.
	/// </summary>
	IEnumerator waitforpassengers3(float sec)
	{
		dest3move=true;
		newsmoothfollow.showbtns=false;
		multitouch.controls.gameObject.SetActive(false);
		rigidbody.drag=1000;
		Debug.Log("Happen here");
		passcamera=true;
		if(cntrl3==0){
			dooropen();
			cntrl3=1;
			
		}
		
		yield return new WaitForSeconds(sec);
		if(cntrl3==1)
		{
			doorclose();
		}
		passcamera=false;
		dest3.gameObject.SetActive(false);
		multitouch.controls.gameObject.SetActive(true);
		rigidbody.drag=.5f;
		newsmoothfollow.showbtns=true;
		moveto.dest1crowd=false;
	}
	
	/// <summary>
	/// GameObject.Find returns only active objects, so deactivating a marker clears its flag; dest1
	/// to dest3 keep the last found reference for the coroutines to hide.
	/// </summary>
	private void checkdestinations(){
		
		if(GameObject.Find("destinationpoint1")!=null){
			dest1=GameObject.Find("destinationpoint1");
			destinaion1=true;
		}
		else{
			destinaion1=false;
		}
		
		if(GameObject.Find("destinationpoint2")!=null){
			dest2=GameObject.Find("destinationpoint2");
			destinaion2=true;
		}
		else{
			destinaion2=false;
		}
		
		if(GameObject.Find("destinationpoint3")!=null){
			dest3=GameObject.Find("destinationpoint3");
			destinaion3=true;
		}
		else{destinaion3=false;
		
		}
	}
	
	
		
	private void MovementControl(Vector2 position){
		
	if(pausesymbol.GetScreenRect().Contains(position)){
			
			rearcamera.gameObject.SetActive(false);
			camborder.gameObject.SetActive(false);
			
			pausebg.gameObject.SetActive(true);
			// A time scale of 0 freezes physics and also stalls the WaitForSeconds in the stop
			// coroutines until time resumes.
			Time.timeScale=0;
			
			if(AudioListener.volume!=0)
			{
				AudioListener.volume=0;
			}
			newsmoothfollow.showbtns=false;
		}
		
		
		if(skip.GetScreenRect().Contains(position) && skip.gameObject.activeInHierarchy){
			newsmoothfollow.SkipIt();
			skip.gameObject.SetActive(false);
		}
		
		
		if(currentlevel==1){
			if(HelpPop.guiTexture.GetScreenRect().Contains(position)){
				HelpPop.gameObject.SetActive(false);
			}
		}
		
	}
	
	public static bool passcamera;
	
	
	public static bool dest3move;
	public static bool dest2move;
	public static bool dest1move;
	
	public static bool destinaion1;
	public static bool destinaion2;
	public static bool destinaion3;
	
	bool started=false;
	public static bool ispaused;
	
	/// <summary>
	/// Final stop: shows takeoffpass, opens the doors and freezes the bus, then after sec seconds
	/// loads the complete scene when the level is 10 or lower.
	/// </summary>
	IEnumerator wait(float sec)
	{
		 takeoffpass.gameObject.SetActive(true);
		if(ctrlf==0){
			
			dooropen();
			ctrlf=1;
			
		}
		
		rigidbody.drag=1000;
		yield return new WaitForSeconds(sec);
		if(ctrlf==1)
		{
			doorclose();
			ctrlf=0;
		}
			
		if(currentlevel<=10)
			Application.LoadLevel("levelcomplete");
		
	}
	
	/// <summary>
	/// Loads the gamewin scene after sec seconds.
	/// </summary>
	IEnumerator wait1(float sec)
	{
		
		yield return new WaitForSeconds(sec);
		Application.LoadLevel("gamewin");
		
	}
	int ctrlf=0;
	
	GUIStyle startBtnStyle;
	Texture2D startBtnTex;
	/// <summary>
	/// The camera button maps camview 2 to 3 and 3 back to 2, while Awake's 5 becomes 2 on the
	/// first press.
	/// </summary>
	void OnGUI(){
		GUIStyle btnstyle=new GUIStyle();
		btnstyle.padding=new RectOffset(0,0,0,0);
		
		
		if(newsmoothfollow.showbtns && !levelcomplete && !pausebg.gameObject.activeInHierarchy){
			if(GUI.Button(new Rect(Screen.width/90,Screen.height/50,Screen.width/10,Screen.height/10),camsymbol,btnstyle))
			{	
			 	
				if(camview < 3)
					camview++;
				else
					camview=2;
			}
		}
	
		
		
		// While the buttons show, every OnGUI call turns the controls back on, makes the body
		// non-kinematic and marks the game as started.
		if(newsmoothfollow.showbtns){
			multitouch.controls.SetActive(true);
			
			
			rigidbody.isKinematic=false;
			
			disableLoadDrag=true;
			
			showStart=false;
			started=true;
		}
		if(levelcomplete || lvlcomplete){
			
			
			multitouch.controls.SetActive(false);
			
		}
		
		
		// In view 3, the held rotate buttons change newsmoothfollow.angle by 2 on each GUI call.
		if(camview==3){
			if(!levelcomplete || lvlcomplete){
				if(newsmoothfollow.showbtns){
				if(GUI.RepeatButton(new Rect(Screen.width/5,Screen.width/50,Screen.width/20,Screen.width/20),crotate,btnstyle))
				{	
					newsmoothfollow.angle+=2;
					
				}
				
					if(GUI.RepeatButton(new Rect(Screen.width/8,Screen.width/50,Screen.width/20,Screen.width/20),acrotate,btnstyle))
					{
						
						newsmoothfollow.angle-=2;
					}
				}
			}
		}
		
		
	}
	
	
}
