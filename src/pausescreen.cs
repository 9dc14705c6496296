/*
 * Handles the pause overlay buttons. Start finds each button GUITexture by name and sets its pixel
 * inset as an offset from its transform's anchor, scaled by the screen width. On a fresh press not
 * blocked by the more-games view, Update hit-tests the point in MovementControl. Retry reloads the
 * current scene, close unpauses and hides this overlay, home loads "Menu 1", and the more-games
 * button opens an external store search. Retry, close and home all restore Time.timeScale to 1 and
 * set AudioListener.volume from mute.mute1, so a muted player stays muted.
 */
using UnityEngine;



public class pausescreen : MonoBehaviour
{
	private GUITexture menuBg;
	private GUITexture audioBtn;
	private GUITexture resetBtn;
	private GUITexture homeBtn;
	private GUITexture mGamesBtn;
	private GUITexture closeBtn;
	private GUITexture Paused;
	public string levelName;


	
	private bool mgamesclicked;
	public Color selectedOverColor;
	
	

	void Start()
	{	
		levelName = Application.loadedLevelName;
		
		resetBtn = GameObject.Find("retry").guiTexture;		
     	// Negative y moves the button below its anchor; on a 1280-pixel-wide screen this is an
     	// offset of about (269, -116) and a size of 142 by 128.
     	resetBtn.pixelInset = new Rect (Screen.width/4.75f, -Screen.width/11 , Screen.width/9 , Screen.width/10);

		audioBtn = GameObject.Find("mute").guiTexture;		
     	audioBtn.pixelInset = new Rect (Screen.width/2.85f, -Screen.width/11 , Screen.width/9 , Screen.width/10);
		
		homeBtn = GameObject.Find("home").guiTexture;
		homeBtn.pixelInset = new Rect (Screen.width/13, -Screen.width/12 , Screen.width/9 , Screen.width/10);
		
		mGamesBtn = GameObject.Find("mgames").guiTexture;
		mGamesBtn.pixelInset = new Rect (Screen.width/2.1f, -Screen.width/11 , Screen.width/9 , Screen.width/10);
		
		Paused = GameObject.Find("Paused").guiTexture;
		Paused.pixelInset = new Rect (Screen.width/2.1f, -Screen.width/11 , Screen.width/9 , Screen.width/10);
		
		closeBtn = GameObject.Find("close").guiTexture;
		closeBtn.pixelInset = new Rect (Screen.width/1.8f, Screen.width/15 ,  Screen.width/20 , Screen.width/20);
			
		
	}
	
	private void Update()
	{
		if(Input.GetMouseButtonDown(0))
		{

			RaycastHit hit;
      		// The ray is built before the more-games check but is used only by the raycast branch
      		// below.
      		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);

			if (WebViewTest.ismoreGamesShowing)
				return;
			MovementControl(Input.mousePosition);
			
			// This branch runs only when the ray hits a collider within 1000 units. Close, home,
			// retry and more games are already handled by rect above.
			if (Physics.Raycast (ray,out hit,1000)){
				
				if (homeBtn.HitTest (Input.mousePosition)){
				  Time.timeScale=1f;
				  Application.LoadLevel("Menu 1");
				  if (!mute.mute1)
				  {
					AudioListener.volume=1f;
				  }
				  else
				  {
					AudioListener.volume=0f;
				  }
				}
			
				if(closeBtn.HitTest(Input.mousePosition))
	  			{
					
	  			}
			
			
			
				if (resetBtn.HitTest(Input.mousePosition)){
				// Time.timeScale persists across scene loads, so it is reset here; showbtns false
				// keeps the reloaded level's controls hidden until its intro ends.
				Application.LoadLevel(Application.loadedLevel);
				newsmoothfollow.showbtns=false;
				Time.timeScale = 1;
				if (!mute.mute1)
				  {
					AudioListener.volume=1f;
				  }
				  else
				  {
					AudioListener.volume=0f;
				  }
				}
			
			}
		}
	}
	
	private void MovementControl(Vector2 position){
		if(resetBtn.GetScreenRect().Contains(position))
		{
			Application.LoadLevel(Application.loadedLevel);
			newsmoothfollow.showbtns=false;
			Time.timeScale = 1;
			if (!mute.mute1)
			  {
				AudioListener.volume=1f;
			  }
			  else
			  {
				AudioListener.volume=0f;
			  }
		}
		
		if(closeBtn.GetScreenRect().Contains(position))
		{
			JControlledCar.gamepause = false;
			Time.timeScale = 1;
			// Deactivating this object stops its Update, but the rest of this call still runs;
			// showbtns true lets the camera script stop hiding the controls and show the clock
			// again.
			this.gameObject.SetActive(false);
			if (!mute.mute1)
			  {
				AudioListener.volume=1f;
			  }
			  else
			  {
				AudioListener.volume=0f;
			  }
			  newsmoothfollow.showbtns = true;
		}
		
		if(homeBtn.GetScreenRect().Contains(position))
		{
			Time.timeScale = 1;
			Application.LoadLevel("Menu 1");
			if (!mute.mute1)
			  {
				AudioListener.volume=1f;
			  }
			  else
			  {
				AudioListener.volume=0f;
			  }
			
		}
		
		if(mGamesBtn.GetScreenRect().Contains(position))
		{
			Application.OpenURL("market://search?q=CyriVoInteractive");
			print("MgButton");
		}
	}
}
