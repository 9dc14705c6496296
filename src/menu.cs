/*
 * Builds the main menu screen. Start looks up each button GUITexture by scene object name, sizes
 * it from the screen width, then has iTween slide and fade the pieces in on staggered delays
 * between 0.2 and 2 seconds. It subscribes to the authentication success event and calls
 * checklogin, so the sign-in icon, leaderboard and achievements follow GSConfig.isSignG; OnDisable
 * removes the handler. Update sends each fresh press to MovementControl, which loads a scene or
 * calls PlayGameServices for whichever button rect contains the point, using the fields Start
 * assigned before the first Update.
 */
using UnityEngine;
using System.Collections;

public class menu : MonoBehaviour 
{
	private GUITexture menuBg;
	private GUITexture title;
	private GUITexture playBtn;
	private GUITexture settingsBtn;
	private GUITexture rateUsBtn;
	private GUITexture lBoard;
	private GUITexture achivements;
	private GUITexture google;
	private GUITexture parking;
	private GUITexture dlogo;
	private GUITexture store;
	private GUITexture notSignedIn;
	public Texture2D GsignedIn;
	private GUITexture moregames;
	private GUITexture box;
	
	private bool mgamesclicked;
	private bool rateUsclicked;
	
	private float y;
	public Color selectedOverColor;
	public GUIStyle mgames;
	
	/// <summary>
	/// Tween targets in viewport units (0 to 1 across the screen) for the GUITexture transforms;
	/// several tweens read only x or only y and leave the other axes where the scene placed them,
	/// and the rate-us button takes its y from _noadPos.
	/// </summary>
	private Vector3 _playPos = new Vector3( 0.7f, 0.08f, 2f);
	private Vector3 _titlePos = new Vector3(0.585f, 0.6f, 1);
	private Vector3 _parkPos = new Vector3(0.145875f, 0.7f, 1);
	private Vector3 _dlogPos = new Vector3(0.145875f, 0.8f, 1);
	private Vector3 _settingsPos = new Vector3(0.86f, 0.1f, 0);
	private Vector3 _mGamesPos = new Vector3(0.71f, 0.1f, 0);
	private Vector3 _achivementsPos = new Vector3(0, 0.75f, 1);
	private Vector3 _lBoardsPos = new Vector3(0.28f, 0.75f, 1);
	private Vector3 _googlePos = new Vector3(0.09f, 0.8f, 1);
	private Vector3 _storePos = new Vector3(0.57f, 0.08f, 1);
	private Vector3 _noadPos = new Vector3(0.88f, 0.88f, 1);
	private Vector3 _boxpos = new Vector3(0.4f, 0.05f, 0);
	private GameObject tweenObject;
	/// <summary>
	/// Static, so it survives scene loads and counts how many times a menu has started during this
	/// run of the app.
	/// </summary>
	public static int showedtimes=0;
	
	private void Start()
	{
		showedtimes++;
	  	menuBg = GameObject.Find("MenuBg").guiTexture;
	  	menuBg.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	  	
		
		playBtn = GameObject.Find("PlayBtn").guiTexture;		
     	// Both sides come from Screen.width so the button keeps its shape on any aspect ratio; on
     	// a 1280-pixel-wide screen this is 160 by 160 pixels.
     	playBtn.pixelInset = new Rect (0, 0, Screen.width/8, Screen.width/8);
		
		settingsBtn = GameObject.Find("SettingsBtn").guiTexture;		
     	settingsBtn.pixelInset = new Rect (0, 0, Screen.width/8 , Screen.width/10);
		
		rateUsBtn = GameObject.Find("rateUs").guiTexture;		
     	// The float divisor gives a fractional size: 1280 / 4.75 is about 269.5 pixels wide.
     	rateUsBtn.pixelInset = new Rect (0, 0, Screen.width/4.75f , Screen.width/15);
		
			 	
		  	store = GameObject.Find("store").guiTexture;
			store.pixelInset = new Rect (0, 0,  Screen.width/9 , Screen.width/10);
			
		  	title = GameObject.Find("title").guiTexture;
			title.pixelInset = new Rect (0, 0,  Screen.width/3f , Screen.width/5);	
			
			lBoard = GameObject.Find("lBoard").guiTexture;
			lBoard.pixelInset = new Rect (0, 0,  Screen.width/9 , Screen.width/10);
			
			
			achivements=GameObject.Find("Achivements").guiTexture;
			achivements.pixelInset=new Rect(0,0,Screen.width/9 , Screen.width/10);
			
			
			google=GameObject.Find("Google").guiTexture;
			google.pixelInset=new Rect(0,0,Screen.width/5f , Screen.width/23);
			
			moregames = GameObject.Find("mgames").guiTexture;
			moregames.pixelInset = new Rect (0, 0, Screen.width/8.5f , Screen.width/9);
			
	  
	  		box = GameObject.Find("box").guiTexture;
			box.guiTexture.pixelInset = new Rect (0, 0, Screen.width/4.25f , Screen.width/4);
	  
	  	// The title waits 1.5 s, then takes 0.3 s to reach its place.
	  	iTween.MoveTo(title.gameObject, iTween.Hash("x", _titlePos.x, "y", _titlePos.y, "z", _titlePos.z, "time", 0.3, "delay", 1.5));
		iTween.MoveTo(settingsBtn.gameObject, iTween.Hash("x", _settingsPos.x,"time", 2, "delay", 2 , "easetype", "easeOutQuint"));
		iTween.MoveTo(rateUsBtn.gameObject, iTween.Hash("y", _noadPos.y,"time", 0.8, "delay", 1 , "easetype", "EaseInOutElastic"));
		iTween.MoveTo(lBoard.gameObject, iTween.Hash("x", _lBoardsPos.x,"y",_lBoardsPos.y, "time", 1, "delay", 1.8 , "easetype", "EaseInOutElastic"));
		iTween.MoveTo(achivements.gameObject, iTween.Hash("x", _achivementsPos.x,"y",_achivementsPos.y, "time", 1.2, "delay", 1.8 , "easetype", "EaseInOutElastic"));
		iTween.MoveTo(google.gameObject, iTween.Hash("x", _googlePos.x,"y",_googlePos.y,"time", 0.5, "delay", 1.5 , "easetype", "easeOutBack"));
		iTween.FadeTo(google.gameObject, iTween.Hash("alpha", 1, "time", 0.5, "delay", 1.5 , "easetype", "easeInOutCirc"));
		iTween.MoveTo(store.gameObject, iTween.Hash("x", _storePos.x,"time", 1, "delay", 1.5 , "easetype", "easeOutQuint"));
		iTween.MoveTo(moregames.gameObject, iTween.Hash("x", _mGamesPos.x,"time", 2, "delay", 1.75 , "easetype", "easeOutQuint"));
		iTween.MoveTo(box.gameObject, iTween.Hash("y", _boxpos.y,"time", 0.5, "delay", 1 , "easetype", "easeOutQuint"));
		// The background fade starts after 0.2 s, before any button has begun to move.
		iTween.FadeTo(menuBg.gameObject, iTween.Hash("alpha", 1, "time", 1, "delay", 0.2 , "easetype", "easeincubic"));
		// The event is static, so the handler must be removed in OnDisable; otherwise a later
		// authentication would still invoke it on a destroyed menu.
		GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		// Run once at start so a sign-in from an earlier visit shows at once, without waiting for
		// a new event.
		checklogin();
	}
	
	 
	void OnDisable() {
		GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
	}
	void checklogin()
	{
		if(!GSConfig.isSignG)
		{
		}
	
		// Signed in: swap to the signed-in texture and reveal the leaderboard and achievements
		// buttons.
		if(GSConfig.isSignG)
		{
		google.guiTexture.texture=GsignedIn;
		if(notSignedIn != null)
			notSignedIn.guiTexture.texture=GsignedIn;
		achivements.gameObject.SetActive(true);
		lBoard.gameObject.SetActive(true);
		}
	}
	
	/// <summary>
	/// Sets the flag first, then reuses checklogin so the same UI update applies as at startup.
	/// </summary>
	private void authenticationSucceededEvent(string param) {
		Debug.Log("authenticationSucceededEvent: " + param);
		google.guiTexture.texture=GsignedIn;
		GSConfig.isSignG=true;
		checklogin();
		
	}
	
	public void showChartBoost()
	{
		if(PlayerPrefs.GetString(gameEnum.NoAds) != "true")
		{
		}
	}
	
	private void Update()
	{
		// GetMouseButtonDown reports only the press, so MovementControl runs once however long
		// the press lasts.
		if(Input.GetMouseButtonDown(0))
		{
			// While the more-games view is open, presses are swallowed so they don't reach the
			// menu buttons underneath.
			if (WebViewTest.ismoreGamesShowing)
				return;
			MovementControl(Input.mousePosition);
		}
	}
	
	/// <summary>
	/// Input.mousePosition is in pixels, matching GetScreenRect; each test is separate with no
	/// else, so a point inside two overlapping rects triggers both.
	/// </summary>
	private void MovementControl(Vector2 position){
		if(playBtn.GetScreenRect().Contains(position))
		{
			// The next scene name is stored in a static before the load, since statics carry over
			// the scene change.
			Loading.levelName="TruckSelection";
			print("PlayBtn Pressed");
			Application.LoadLevel("Loading");
			
		}
		
		if(settingsBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("settingsnew");
		}
		
		if(store.GetScreenRect().Contains(position))
		{
			Application.LoadLevel("Store");
		}
		
		if(google.GetScreenRect().Contains(position))
		{
		PlayGameServices.authenticate();
		}
		
		if(lBoard.GetScreenRect().Contains(position))
		{
			PlayGameServices.showLeaderboard(GSConfig.LB_1);
		}
		
		
		if(achivements.GetScreenRect().Contains(position))
		{
			PlayGameServices.showAchievements();
		}
	}
	
	/// <summary>
	/// OnGUI is called at least once per frame, so a new showBtn coroutine starts on every call;
	/// the first one to finish sets nowShowBtn about 1.5 s after the menu appears.
	/// </summary>
	void OnGUI()
	{
		StartCoroutine(showBtn());
		if(nowShowBtn)
		{
		}
	}
	
	bool nowShowBtn;
	
	IEnumerator showBtn()
	{
		yield return new WaitForSeconds(1.5f);
		nowShowBtn=true;
	
	}
}
