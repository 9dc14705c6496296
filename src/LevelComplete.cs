/*
 * Runs the level-complete screen. When the scene starts, it rates the finished level by elapsed
 * time, adds the points to the saved total, raises the saved unlock count, flags trucks as
 * unlocked and slides the GUI textures in with iTween tweens. Delayed calls then submit the saved
 * total to the leaderboard after 0.1 s. On Android, further delayed calls run the page's ad
 * actions after 1 s and a possible rating prompt 1 s later. Each frame, Update routes a click to
 * MovementControl unless the more-games view is showing; MovementControl hit-tests every button
 * rectangle and loads the matching scene or opens a service. OnGUI draws the saved total and this
 * level's score on every GUI pass.
 */
using System;
using UnityEngine;


public class Levelcomplete : MonoBehaviour
{
	
	
	/// <summary>
	/// Design resolution that GuiTextureSizer scales from; sizes given in these units become a
	/// fraction of the real screen.
	/// </summary>
	private float GUIPageWidth = 1280f;
	private float GUIPageHeight = 800f;
	private GUITexture background;
	private GUITexture BG;
	private GUITexture lboard;
	private GUITexture achiev;      
	private GUITexture home;
	private GUITexture retry;
	public GUITexture LevelCmpltFrame;
	private GUITexture lvlcombox; 
	private GUITexture next;
	private GUITexture title;
	private GUITexture mgames;
	private GUITexture fb;
	private GUITexture lvltext;
	public GUITexture star1;
	public GUITexture star2;
	public GUITexture star3;
	private GUITexture scoretxtbox;
	private GUITexture totalscoretxtbox; 
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	/// <summary>
	/// Target positions in viewport units (0 to 1 across the screen) used by the tweens in Start;
	/// each tween reads only the one axis it names, so the other coordinate keeps its scene
	/// placement.
	/// </summary>
	Vector3 _titlePos = new Vector3(0.12f, .79f, 1f);
	Vector3 _lvlconboxpos = new Vector3(0.01f, .079f, 1f);
	Vector3 _homepos = new Vector3(0.24f, 0, 1f);
	Vector3 _retrypos = new Vector3(0.37f,  0, 1f);
	Vector3 _mgamespos = new Vector3(0.62f , 0, 1f);
	Vector3 _nextpos = new Vector3(0.439f, 0.22f, 2f);
	Vector3 _fbpos= new Vector3(0.45f, 0.04f, 1f);
	Vector3 _scoretxtpos = new Vector3(-3.8664f, 0.5f, 1f);
	Vector3 _totalscoretxtpos = new Vector3(-0.6962f, 0.38f, 1f);
	
	Vector3 _LevelCmpltFrame  = new Vector3(0.012f,1.172f,2f);
	Vector3 _scoretxtboxpos= new Vector3(0.45f,0.43f,1f);
	Vector3 _totalscoretxtboxpos= new Vector3(0.45f,0.43f,1f);
	Vector3 _lvltxtpos = new Vector3(0.31f,0.8033f,1f);
	Vector3 _googlepos = new Vector3(0.1f, 0.762f, 2f);
	Vector3 _achpos = new Vector3(0.04f, 1.03f, 1f);
	Vector3 _ratepos = new Vector3(0.2f, 0.5f, 1f);
	Vector3 _star1pos = new Vector3(0.342f,0.466f,5f);
	Vector3 _star2pos = new Vector3(0.445f,0.503f,5f);
	Vector3 _star3pos = new Vector3(0.551f,0.54f,5f);
	
	/// <summary>
	/// At most one of the three star flags is set by showRating, and that flag decides which star
	/// slides in during Start.
	/// </summary>
	private bool draw2Stars= false;
	private bool draw3Stars= false;
	private bool draw1Stars= false;
	/// <summary>
	/// Static so other scenes can read them after this screen loads; Start sets nextlevel to the
	/// finished level and unlocklevel to one above it.
	/// </summary>
	static public int nextlevel;
	private float _totalSecs;
	private int Score;
	/// <summary>
	/// Points for this run only (100, 200 or 500 from showRating); Start adds them to the saved
	/// total.
	/// </summary>
	private int levelscore;
	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;
	private bool scoreDelay= false;
	public Font scoreFont;
	private GUIStyle textStyle = new GUIStyle();
	private bool rateUsclicked = false;
	private bool mgamesclicked = false;

	void Start()
	{
		// Sizes are in 1280x800 design units, so a 131x132 star on a 1920x1080 screen becomes
		// 196.5 by 178.2 pixels.
		GuiTextureSizer(star1, 131.0f , 132.0f);		
		GuiTextureSizer(star2, 131.0f , 132.0f);		
		GuiTextureSizer(star3, 131.0f , 132.0f);		
		GuiTextureSizer(LevelCmpltFrame, 1244, 424);		
		levelcomplete = true;	
		nextlevel= JControlledCar.currentlevel;
		
		unlocklevel= nextlevel;
		unlocklevel++;
		// showRating must run before the score update below, because it sets levelscore; if called
		// after, the saved total would gain 0.
		showRating();
		// Adds to the running total every time this screen starts, so replaying a level adds its
		// points again.
		PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score) + levelscore);	
		// Only raises the stored unlock count: finishing level 3 gives unlocklevel 4, and a stored
		// 6 stays 6.
		if(unlocklevel> PlayerPrefs.GetInt( gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked ,unlocklevel );// save the level anyway
		}	
		print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));
		background= GameObject.Find("BG").guiTexture;
		background.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		
		title= GameObject.Find("title").guiTexture;
		title.pixelInset = new Rect(0, 0, Screen.width/4, Screen.height/10);
		
		next= GameObject.Find("nextlevel").guiTexture;
		// Buttons take both width and height from Screen.width so they keep their shape; on a
		// 1280-wide screen, integer division gives 142 by 128 pixels.
		next.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/10);
		
		home= GameObject.Find("home").guiTexture;
		home.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/10);
		
		mgames= GameObject.Find("mgames").guiTexture;
		mgames.pixelInset = new Rect(0, 0, Screen.width/9 , Screen.width/10);
		
		retry= GameObject.Find("retry").guiTexture;
		retry.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/10);
		
		fb= GameObject.Find("fb").guiTexture;
		fb.pixelInset = new Rect(0, 0, Screen.width/5, Screen.width/18);
		
		lvlcombox= GameObject.Find("innerbox").guiTexture;
		// Float divisors here keep the fraction: on 1280x800 the box is about 948 by 727 pixels.
		lvlcombox.pixelInset = new Rect(0, 0, Screen.width /1.35f, Screen.height/1.1f);
		
		scoretxtbox= GameObject.Find("scorebox").guiTexture;
		scoretxtbox.pixelInset = new Rect(0, 0, Screen.width/7, Screen.width/30);
		
		totalscoretxtbox=  GameObject.Find("totalscorebox").guiTexture;
		totalscoretxtbox.pixelInset = new Rect(0, 0, Screen.width/7, Screen.width/26);
		
		lvltext= GameObject.Find("leveltext").guiTexture;
		lvltext.pixelInset = new Rect(0, 0, Screen.width/2.75f, Screen.width/20);
		
		lboard= GameObject.Find("lBorad").guiTexture;
		lboard.pixelInset = new Rect(0, 0, Screen.width/9 , Screen.width/10);
		
		achiev= GameObject.Find("Achievements").guiTexture;
		achiev.pixelInset = new Rect(0, 0, Screen.width/9 , Screen.width/10);
		
		print("Gservices00");
		
		//____iTween_FADE____//
		iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",1,"delay",0.2,"easetype","easeincubic" ));
		// The moves begin around one second in, while the background fade (0.2 s delay, 1 s long)
		// is still finishing.
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",.5,"delay",1, "easetype","easeOutQuint" ));
		iTween.MoveTo(home.gameObject,iTween.Hash("x",_homepos.x,"time",1,"delay",1, "easetype","easeOutQuint" ));
		iTween.MoveTo(retry.gameObject,iTween.Hash("x",_retrypos.x,"time",.5,"delay",.9, "easetype","easeOutQuint" ));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"time",1,"delay",1, "easetype","easeOutQuint" ));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",_nextpos.y,"time",.2,"delay",1, "easetype","easeOutQuint" ));
		iTween.MoveTo(fb.gameObject,iTween.Hash("x",_fbpos.x,"time",.5,"delay",.9, "easetype","easeOutQuint" ));
		iTween.MoveTo(scoretxtbox.gameObject,iTween.Hash("x",_scoretxtboxpos.x,"time",.5,"delay",1, "easetype","easeOutQuint" ));
		iTween.MoveTo(totalscoretxtbox.gameObject,iTween.Hash("x",_totalscoretxtboxpos.x,"time",.5,"delay",1, "easetype","easeOutQuint" ));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("y",_lvltxtpos.y ,"time",1.5,"delay",1, "easetype","easeoutelastic" ));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("x",0 ,"time",.6,"delay",1, "easetype","easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("x",0.89 ,"time",.6,"delay",1, "easetype","easeOutQuint"));
		
		// The else-if chain issues one star tween at most, for the star matching the rating.
		if(draw1Stars)
		{
			iTween.MoveTo(star1.gameObject,iTween.Hash("x",_star1pos.x ,"time",0.5,"delay",1, "easetype","easeOutQuint" ));
		}
		else if(draw2Stars)
		{
			iTween.MoveTo(star2.gameObject,iTween.Hash("x",_star2pos.x ,"time",0.5,"delay",1, "easetype","easeOutQuint" ));
		}
		else if(draw3Stars)
		{
			iTween.MoveTo(star3.gameObject,iTween.Hash("x",_star3pos.x ,"time",0.5,"delay",1, "easetype","easeOutQuint" ));
		}
		
		BusUnlocking();
		// Runs 0.1 s later and reads the total already updated above.
		Invoke("ScorePushing",0.1f);
		GSConfig.checkAchievments();
		// The Android branch of this call schedules Rateme one second later, so a rating prompt
		// can appear about two seconds after the screen opens.
		Invoke ("Ad_LvlCmplt_RunAction", 1.0f);
	}
	void ScorePushing()
	{
		// Submits the saved running total, not levelscore, to the leaderboard.
		PlayGameServices.submitScore(GSConfig .LB_1, PlayerPrefs.GetInt(gameEnum.Score));
		print("Score Pushing");
	}

	void Ad_LvlCmplt_RunAction(){
		// Outside Android only a message is printed, so the ad actions and the rating prompt do
		// not run in the editor.
		if (Application.platform == RuntimePlatform.Android)
		{
			gameConfigs.mee.runActions(gameConfigs.LEVELCOMPLETE_page);
			gameConfigs.mee.hideGplusBar();
			Invoke ("Rateme", 1.0f);
			print("Ad_LvlCmplt_RunAction is Calling In Mobile");
		}
		else
		{
			print("Ad_LvlCmplt_RunAction is Calling But You Dont Have Device!!!");
		}
		
	}

	void Rateme()
	{
		// Prompts only when the stored unlock count is exactly 3, 5, 7 or 9, which is first
		// reached by finishing levels 2, 4, 6 or 8; replays keep prompting while the count stays
		// at one of these values.
		if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) == 3 || PlayerPrefs.GetInt (gameEnum.LevelsUnlocked ) == 5 || PlayerPrefs.GetInt (gameEnum.LevelsUnlocked ) == 7 || PlayerPrefs.GetInt (gameEnum.LevelsUnlocked ) == 9)
			{
				AndroidJavaClass postObject = new AndroidJavaClass ("com.example.passmsg.MainActivity");
				postObject.CallStatic ("SHOWRATING");
			}
	}
	/// <summary>
	/// Converts a size in 1280x800 design units to pixels for the current screen and puts it in
	/// pixelInset at origin zero, so placement comes from the transform alone.
	/// </summary>
	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight){
		
		GUITextureName.pixelInset = new Rect( 
			0, 
			0, 
			Screen.width * ( GUITextureWidth / GUIPageWidth),
			Screen.height * ( GUITextureHeight / GUIPageHeight)
			); 
		
	}
	
	void Update()
	{
		if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
		{
			
			MovementControl(Input.mousePosition);		
		}
		
		// timer is a new local each frame, worked out as 5 minus seconds since startup, so from
		// the five-second mark on, scoreDelay is set true on every frame.
		float timer = 5.0F;
		timer -= Time.time;
		
		if(timer <= 0.0F)
		{
			scoreDelay= true;
			timer = 5.0F;
		}
		
		
		
	}
	
	void showRating(){
		
		print("On ShowRating Fun");
		// Abs makes a negative time count the same as its positive value.
		_totalSecs = Mathf.Abs(JControlledCar.timeseconds);
		print("time"+_totalSecs);
		
		// Worked cases: 150 s gives two stars and 200 points, 200 s gives one star and 100, and 90
		// s gives three stars and 500. Exactly 180 s lands in this branch, and exactly 100 s in
		// the last one.
		if(_totalSecs> 100f && _totalSecs<= 180f)
		{
			draw2Stars=true;
			levelscore= 200;
		}	
		else if(_totalSecs> 180f)
		{
			draw1Stars=true;
			levelscore= 100;
		}
		else if(_totalSecs<= 100)
		{
			print("GREAT.....SHOW 5 STARS");
			draw3Stars=true;
			levelscore= 500;
		}
	}
	
	void OnGUI()
	{
		// Screen.width is an int, so the font size is a whole number: 1280 / 35 gives 36.
		textStyle.fontSize= Screen.width/35;
		textStyle.normal.textColor = Color.yellow;
		textStyle.font =scoreFont;
		// The right label shows the saved total and the left one this run's levelscore; both sit
		// at the same height, Screen.height/1.58.
		GUI.Label(new Rect(  Screen.width/(1.27f), Screen.height/1.58f , 200, 100), PlayerPrefs.GetInt(gameEnum.Score).ToString(), textStyle);
		GUI.Label(new Rect(Screen.width/4.8f, Screen.height/1.58f , 200,100 ), levelscore.ToString(), textStyle);
	}
	
	void MovementControl(Vector2 position)
	{		
		// Each button is tested with its own if rather than else-if, so every rectangle containing
		// the click acts on it.
		if (home.GetScreenRect().Contains(position))
		{
			SoundsScript.myScript.Sound_Button.audio.Play();
			Application.LoadLevel("Menu 1");		
		}
		if (retry.GetScreenRect().Contains(position))
		{
			SoundsScript.myScript.Sound_Button.audio.Play();
			newsmoothfollow.showbtns = false;
			// Reloads the same level through the Loading scene; for level 4 the name is LEVEL4.
			Loading.levelName= "LEVEL"+ JControlledCar.currentlevel;
			Application.LoadLevel("Loading");	
			
		}
		if (next.GetScreenRect().Contains(position)){
			// Below level 10, the player goes to truck selection with the flag set that
			// goToOtherLevel in Levelselection reads; at level 10 the win scene loads instead.
			if(JControlledCar.currentlevel<10)
			{
				SoundsScript.myScript.Sound_Button.audio.Play();
				nextlevel += 1;
				newsmoothfollow.showbtns = false;
				selectedBikeData.cameFromLevelCompeter = true;
				Loading.levelName = "Truckselection";
				Application.LoadLevel("Loading");
			}
			else 
			{
				
				Application.LoadLevel ("GAMEWIN");
			}
		}
		if (lboard.GetScreenRect().Contains(position))
		{
			SoundsScript.myScript.Sound_Button.audio.Play();
			
			// When not signed in, the click only starts sign-in; the board opens on a later click.
			if( !PlayGameServices.isSignedIn() )
			{
				PlayGameServices.authenticate();
			}
			else
			{
				PlayGameServices.showLeaderboard( GSConfig .LB_1 );	
			}
		}
		if (achiev.GetScreenRect().Contains(position))
		{ 
			SoundsScript.myScript.Sound_Button.audio.Play();
			if( !PlayGameServices.isSignedIn() )
			{
				PlayGameServices.authenticate();
			}
			else
			{
				PlayGameServices.showAchievements();
			}
		}
		
		if (mgames.GetScreenRect().Contains(position)){
			
			Application.OpenURL("market://search?q=JaltaTro");
		}
		if (fb.GetScreenRect().Contains(position)){
			SoundsScript.myScript.Sound_Button.audio.Play();
			print("fb");
			GameConfigs2015.shareNew();
		}
	}
	
	void BusUnlocking()
	{
		// Thresholds are cumulative: finishing level 5 marks trucks 2 and 3 with the string true.
		// Nothing here clears a flag.
		if(JControlledCar.currentlevel >=2)
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
		}
		if(JControlledCar.currentlevel >=4)
		{
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
		}
		if(JControlledCar.currentlevel >=6)
		{
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
		}
		if(JControlledCar.currentlevel >=8)
		{
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
		}
		
	}
}
