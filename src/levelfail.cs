/*
 * Shows the level-end screen and routes taps on it. Start adds levelscore to the saved score and
 * raises the saved unlock count, then finds each GUITexture by scene object name and sizes it from
 * the screen size. It animates the textures into place with iTween and, one second later, runs an
 * Android-only page action. Start reads the star flags and levelscore that showRating sets. Update
 * passes each new tap to MovementControl, which leaves the scene through home or retry, or opens a
 * store search.
 */
using UnityEngine;
using System;


public class levelfail: MonoBehaviour
{
	/// <summary>
	/// Start assigns these from GameObject.Find by object name; if a named object is absent,
	/// reading .guiTexture on the null result throws.
	/// </summary>
	private GUITexture rateUs,lboard,google,achiev,
		background,
		home,retry,
		Setting_Bg,
		lvlcombox,
		next,
		title,
		mgames,
		fb,
		lvltext,star1,star2,star3,
		scoretxt,totalscoretxt,scoretxtbox,totalscoretxtbox,
		notSignedIn;
	public Texture2D GsignedIn;

	/// <summary>
	/// These are viewport fractions from 0 to 1. Start passes only one axis of each to
	/// iTween.MoveTo, so the other components have no effect there.
	/// </summary>
	private Vector3 _titlePos = new Vector3 (0.12f, 0.79f, 1), 
	_lvlconboxpos = new Vector3 (0.01f, 0.079f, 1), 
	_homepos = new Vector3 (0.82f, 0.26f, 1), 
	_retrypos = new Vector3 (0.182f, 0.26f, 1), 
	_mgamespos = new Vector3 (0.60f, 0.10f, 1), 
	_nextpos = new Vector3 (0.84f, 0.15f, 1), 
	_fbpos = new Vector3 (0.15f, 0.32f, 1),
	_scoretxtpos = new Vector3 (0.15f, 0.51f, 1),
	_totalscoretxtpos = new Vector3 (0.15f, 0.51f, 1),
	_scoretxtboxpos = new Vector3 (0.15f, 0.43f, 1),
	_totalscoretxtboxpos = new Vector3 (0.15f, 0.43f, 1),
	_lvltxtpos = new Vector3 (0.36f, 0.77f, 1),
	_lboardpos = new Vector3 (0.01f, 0.23f, 1),
	_googlepos = new Vector3 (0.38f, 0.23f, 2),
	_achpos = new Vector3 (0.1f, 0.23f, 1),
	_ratepos = new Vector3 (0.2f, 0.50f, 1),
	_star1pos = new Vector3 (0.2f, 0.58f, 1),
	_star2pos = new Vector3 (0.2f, 0.58f, 1),
	_star3pos = new Vector3 (0.2f, 0.58f, 1);
		
	
	private int nextlevel;
	private bool draw2Stars, draw3Stars,draw1Stars;
	private float _totalSecs;
	private int Score;
	private int levelscore;
	/// <summary>
	/// These are static, so other scripts set them and they keep their values across scene loads.
	/// </summary>
	public static bool levelcomplete;
	public static int unlocklevel;
	public static int maxunlocked;
	bool scoreDelay;
	public Font scoreFont;
	bool rateUsclicked;
	bool mgamesclicked;

	GUIStyle textStyle = new GUIStyle ();

	void Start ()
	{
		// This adds levelscore to the stored score again each time this scene starts. A missing
		// key reads as 0.
		PlayerPrefs.SetInt (gameEnum.Score, PlayerPrefs.GetInt (gameEnum.Score) + levelscore);

		// The stored unlock count only ever rises: with 5 stored and unlocklevel 3, it stays 5.
		if(unlocklevel > PlayerPrefs.GetInt (gameEnum.LevelsUnlocked))
		{
			PlayerPrefs.SetInt (gameEnum.LevelsUnlocked, unlocklevel);
		}

		print (PlayerPrefs.GetInt (gameEnum.LevelsUnlocked));

		background = GameObject.Find ("BG").guiTexture;
		// The background fills the whole screen in pixels, while the other textures get sizes
		// relative to it.
		background.pixelInset = new Rect (0, 0, Screen.width, Screen.height);

		rateUs = GameObject.Find ("completetext").guiTexture;
		rateUs.pixelInset = new Rect(0, 0, Screen.width/12, Screen.width/14);
		
		title = GameObject.Find ("title").guiTexture;
		title.pixelInset = new Rect(0,0,Screen.width/4, Screen.height/10);
		
		next = GameObject.Find ("nextlevel").guiTexture;
		next.pixelInset = new Rect(0,0,Screen.width/8, Screen.width/20);
		
		home = GameObject.Find ("home").guiTexture;
		// Integer division truncates. On a 1280-wide screen the inset is 142 by 128 pixels, since
		// 1280/9 and 1280/10 give those values.
		home.pixelInset =new Rect(0, 0, Screen.width/9, Screen.width/10);
		
		mgames = GameObject.Find ("mgames").guiTexture;
		mgames.pixelInset =new Rect(0, 0, Screen.width/9, Screen.width/10);
		
		retry = GameObject.Find ("retry").guiTexture;
		retry.pixelInset = new Rect(0, 0, Screen.width/9, Screen.width/10);
		
		fb = GameObject.Find ("fb").guiTexture;
		fb.pixelInset = new Rect(0,0,Screen.width/7, Screen.width/19);

		lvlcombox = GameObject.Find ("innerbox").guiTexture;
		lvlcombox.pixelInset = new Rect(0, 0,Screen.width/1.35f, Screen.height/1.1f);
		
		Setting_Bg = GameObject.Find ("Setting_Bg").guiTexture;
		Setting_Bg.pixelInset =new Rect(0, 0, Screen.width/1.35f, Screen.height/1.1f);
		
		scoretxt = GameObject.Find ("score").guiTexture;
		scoretxt.pixelInset = new Rect(0, 0, Screen.width/8, Screen.width/16);
		
		totalscoretxt = GameObject.Find ("totalscore").guiTexture;
		totalscoretxt.pixelInset = new Rect(0, 0, Screen.width/4.5f, Screen.width/16);
		
		scoretxtbox = GameObject.Find ("scorebox").guiTexture;
		scoretxtbox.pixelInset = new Rect(0, 0, Screen.width/10, Screen.width/16);
		
		totalscoretxtbox = GameObject.Find ("totalscorebox").guiTexture;
		totalscoretxtbox.pixelInset = new Rect(0, 0, Screen.width/8, Screen.width/16);
		
		lvltext = GameObject.Find ("leveltext").guiTexture;
		lvltext.pixelInset = new Rect(0,0,Screen.width/4, Screen.width/20);
		
		lboard=GameObject.Find ("lBorad").guiTexture;
		lboard.pixelInset =new Rect( 0, 0, Screen.width/15, Screen.width/20);
		
		google=GameObject.Find ("google").guiTexture;
		
		google.pixelInset = new Rect(0,0,Screen.width/2.5f, Screen.width/5);
		
		achiev=GameObject.Find ("Achievements").guiTexture;
		achiev.pixelInset =new Rect ( 0, 0,  Screen.width/15, Screen.width/20);
		
		star1 = GameObject.Find ("1star").guiTexture;
		star1.pixelInset = new Rect (0,0, Screen.width/6, Screen.height/9);
		
		star2 = GameObject.Find ("2star").guiTexture;
		star2.pixelInset = new Rect (0,0, Screen.width/6, Screen.height/9);
		
		star3 = GameObject.Find ("3star").guiTexture;
		star3.pixelInset = new Rect (0,0, Screen.width/6, Screen.height/9);

		print ("Gservices00");

		// The background and title start at once, with delays of 0.2 and 0. The panels and buttons
		// wait one second, so they slide in after the title's elastic pop.
		iTween.FadeTo(background.gameObject, iTween.Hash("alpha",1,"time",1,"delay",.2,"easetype", "easeincubic"));
		iTween.FadeTo(title.gameObject, iTween.Hash("alpha",1,"time",1,"delay",.2,"easetype", "easeincubic"));
		iTween.ScaleTo(title.gameObject, iTween.Hash("x",.1f,"y",.1f,"time",1,"delay",0,"easetype", "easeOutElastic"));
		iTween.MoveTo(title.gameObject,iTween.Hash("y",_titlePos.y,"time",1f,"delay",0,"easetype", "easeOutElastic"));
		iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(home.gameObject,iTween.Hash("x",0.29f,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(retry.gameObject,iTween.Hash("y",.325f,"time",.75f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(mgames.gameObject,iTween.Hash("x",0.61f,"time",1,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(next.gameObject,iTween.Hash("y",_nextpos.y,"time",1.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(fb.gameObject,iTween.Hash("y",_fbpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(scoretxt.gameObject,iTween.Hash("y",_scoretxtpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(totalscoretxt.gameObject,iTween.Hash("y",_totalscoretxtpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(scoretxtbox.gameObject,iTween.Hash("y",_scoretxtboxpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(totalscoretxtbox.gameObject,iTween.Hash("y",_totalscoretxtboxpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(lvltext.gameObject,iTween.Hash("x",_lvltxtpos.x,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlepos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		iTween.MoveTo(rateUs.gameObject,iTween.Hash("y",_ratepos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));

		// Because this is an else-if chain, only one star texture is animated. draw1Stars wins if
		// more than one flag is set.
		if(draw1Stars)
		{
			iTween.MoveTo(star1.gameObject,iTween.Hash("y",_star1pos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		}
		else if(draw2Stars)
		{
			iTween.MoveTo(star2.gameObject,iTween.Hash("y",_star2pos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		}
		else if(draw3Stars)
		{
			iTween.MoveTo(star3.gameObject,iTween.Hash("y",_star3pos.y,"time",.5f,"delay",1,"easetype", "easeOutQuint"));
		}

		print ("Gservices01");
		print ("Gservices1");
		checklogin ();
		print ("Gservices2");
		// Invoke finds the method by its name string, so renaming Ad_LeveFail_RunAction breaks
		// this call without a compile error.
		Invoke("Ad_LeveFail_RunAction",1);
	}
	

	private void checklogin()
	{
	}

	void OnDisable()
	{
	}





	void Update ()
	{
		// GetMouseButtonDown is true only on the frame the press begins, so a held tap on home or
		// retry fires the sound and scene load once.
		if (Input.GetMouseButtonDown (0))
		{
			// While the more-games web view is showing, taps are ignored so they do not reach the
			// buttons beneath it.
			if(WebViewTest.ismoreGamesShowing)
			{
				return;
			}
			else
			{
				MovementControl(Input.mousePosition); 
			}
		}
	}

	/// <summary>
	/// This turns the absolute value of JControlledCar.timeseconds into a star flag and levelscore.
	/// For example, -45 becomes 45, which is over 30 and at most 120, so it gives two stars and
	/// 200. A NaN time fails every comparison and leaves all flags and the score unchanged.
	/// </summary>
	void showRating()
	{
		print ("On ShowRating Fun");
		_totalSecs = Math.Abs (JControlledCar.timeseconds);
		print ("time"+_totalSecs);

		if (_totalSecs > 30 && _totalSecs <= 120) {
			draw2Stars = true;
			levelscore = 200;
		} else if (_totalSecs > 120) {
			draw1Stars = true;
			levelscore = 100;
		} else if (_totalSecs <= 30) {
			print ("GREAT.....SHOW 5 STARS");
			draw3Stars = true;
			levelscore = 500;
		}

	}
	/// <summary>
	/// This only refreshes textStyle's size, color and font on each GUI pass. Nothing is drawn
	/// here.
	/// </summary>
	void OnGUI()
	{	
		textStyle.fontSize = 20;
		textStyle.normal.textColor = Color.white;
		textStyle.font = scoreFont;
	}

	void authenticationSucceededEvent(string param)
	{
	}
	/// <summary>
	/// The three tests are separate ifs, not else-ifs, so a tap inside overlapping rectangles
	/// triggers every matching action. The Vector3 mouse position arrives here with its z dropped.
	/// </summary>
	private void MovementControl (Vector2 position)
	{
		if (home.GetScreenRect().Contains(position))
		{


			SoundsScript.myScript.Sound_Button.audio.Play ();
			Application.LoadLevel("Menu 1");
			
		}

		if (retry.GetScreenRect().Contains(position))
		{



			SoundsScript.myScript.Sound_Button.audio.Play ();
			// If currentlevel is 3, this stores "LEVEL3" in the static Loading.levelName before
			// the Loading scene is loaded.
			Loading.levelName = "LEVEL"+JControlledCar.currentlevel;
			newsmoothfollow.showbtns = false;
			Application.LoadLevel("Loading");


		}

		if (mgames.GetScreenRect().Contains(position))
		{



			// This opens a store search URL and stays in this scene.
			Application.OpenURL ("market://search?q=ExampleGameStudio");
			print ("Mgames Pressed");

		}
	}

    /// <summary>
    /// On Android it runs the gameConfigs actions for the level-fail page and hides the G+ bar. On
    /// every other platform it only logs.
    /// </summary>
    void Ad_LeveFail_RunAction()
    {
        if (Application.platform == RuntimePlatform.Android)
        {
            gameConfigs.mee.runActions(gameConfigs.LEVELFAIL_page);
            gameConfigs.mee.hideGplusBar();
            print("Ad_LeveFail_RunAction is Calling In Mobile");
        }
        else
        {
            print("Ad_LeveFail_RunAction is Calling But You Dont Have Device!!!");
        }
    }
}
