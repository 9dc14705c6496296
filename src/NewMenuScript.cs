/*
 * Runs the main menu. Start runs the menu-page actions of gameConfigs.mee when it exists, scales
 * every GUI texture from a 1280x800 design page, and starts iTween animations that bring the title
 * and buttons onto the screen. Left clicks are ignored while WebViewTest.ismoreGamesShowing is
 * true; otherwise MovementControl tests each button's screen rect. Buttons that change scene fade
 * the background through bgFadeObj and load after a 0.5 s Invoke.
 */
using UnityEngine;
using MelviMex;
public class NewMenuScript : MonoBehaviour
{

	public GUITexture BG;
	public GUITexture Title;
	public GUITexture Play_btn; 
	public GUITexture Mg_btn;
	public GUITexture Settings_btn;
	public GUITexture Store_btn;
	public GUITexture Leaderboard_btn;
	public GUITexture Achievement_btn;



	//For Title
	public GUITexture cityBusTitle;
	public GUITexture simulatorTitle;
	public GUITexture title3D;
	/// <summary>
	/// Only the x values of CBPos and simulatorPos are used, as the slide targets for the two title
	/// parts.
	/// </summary>
	public Vector3 CBPos;
	public Vector3 simulatorPos;
	public Vector3 title3Dpos;

	float GUIPageWidth = 1280;
	float GUIPageHeight= 800;


	public static int showedtimes = 0;

	// Use this for initialization
	void Start ()
	{
		// A Unity object reference tests false when it is missing, so the actions run only if the
		// config object exists.
		if(gameConfigs.mee)
		{
			gameConfigs.mee.runActions(gameConfigs.MENU_page);
		}
		
		
		GuiTextureSizer(cityBusTitle, 289, 89);
		GuiTextureSizer(simulatorTitle, 526, 141);
		GuiTextureSizer(title3D, 135,123);
		GuiTextureSizer(BG, 1024, 640);
		GuiTextureSizer(Title,  540, 222);
		GuiTextureSizer(Play_btn, 212,122);
		GuiTextureSizer(Mg_btn,162, 93);
		GuiTextureSizer(Settings_btn, 162, 93);
		GuiTextureSizer(Store_btn, 162, 93);
		GuiTextureSizer(Leaderboard_btn, 93, 79);
		GuiTextureSizer(Achievement_btn, 93, 79);
		
		MenuIn();
		TitleTween();
	}
	
	void TitleTween()
	{
		// The second title part starts 0.15 s after the first, so the two arrive staggered; after
		// 0.9 s, once both 0.8 s slides are almost done, title3D fades to half alpha and springs
		// toward a 0.001 scale.
		iTween.MoveTo(cityBusTitle.gameObject, iTween.Hash("x", CBPos.x, "time",0.8, "delay", 0, "easetype", iTween.EaseType.easeOutExpo));
		iTween.MoveTo(simulatorTitle.gameObject, iTween.Hash("x", simulatorPos.x, "time",0.8, "delay", 0.15, "easetype", iTween.EaseType.easeOutExpo));
		iTween.FadeTo(title3D.gameObject,iTween.Hash("alpha",0.5,"time",0.35,"delay",0.9,"easetype",iTween.EaseType.linear));
		iTween.ScaleTo(title3D.gameObject, iTween.Hash("x",0.001,"y",0.001,"time",0.35,"delay",0.9,"easetype", iTween.EaseType.spring));
	}

	void GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight)
	{
		GUITextureName.pixelInset = new Rect(0, 0, Screen.width * (GUITextureWidth/GUIPageWidth), Screen.height * (GUITextureHeight/GUIPageHeight));
	}
	
	// Update is called once per frame
	void Update ()
	{
		if(Input.GetMouseButtonDown(0))
		{
			// While the more-games view is showing, clicks are swallowed so the menu buttons
			// beneath it don't fire.
			if(!WebViewTest.ismoreGamesShowing)
			{
				MovementControl(Input.mousePosition);
			}
		}	
	}
	
	void LoadOnPlay()
	{
		Application.LoadLevel("Loading");
	}
	void LoadOnSettings()
	{
		Application.LoadLevel("settingsnew");
	}
	void LoadOnStore()
	{
		Application.LoadLevel("Store");
	}


	void MovementControl(Vector2 position)
	{
		// Each button is tested with its own if, so a click inside overlapping rects would fire
		// every one of them.
		if(Play_btn.GetScreenRect().Contains(position))
		{	
			GameObject.Find("bgFadeObj").GetComponent<BgFade>().FadeOut();
			// The target is set before the delayed load of the Loading scene.
			Loading.levelName = "TruckSelection";
			SoundsScript.myScript.Sound_Button.audio.Play();
			Invoke("LoadOnPlay", 0.5f);
		}	
		if(Mg_btn.GetScreenRect().Contains(position))
		{
			SoundsScript.myScript.Sound_Button.audio.Play();
			Application.OpenURL("market://search?q=SampleStudio");
			print("Btn_Set Is Pressed");
		}	
		if(Settings_btn.GetScreenRect().Contains(position))
		{
			GameObject.Find("bgFadeObj").GetComponent<BgFade>().FadeOut();
			print("mgames Is Pressed");
			Invoke("LoadOnSettings", 0.5f);
			
		}	
		if(Store_btn.GetScreenRect().Contains(position))
		{
			GameObject.Find("bgFadeObj").GetComponent<BgFade>().FadeOut();
			print("Store_btn Is Pressed");
			Invoke("LoadOnStore", 0.5f);
		}
		
		if(Leaderboard_btn.GetScreenRect().Contains(position))
		{
			SoundsScript.myScript.Sound_Button.audio.Play();
			// When not signed in, the tap only starts authentication, so the player must tap again
			// to see the leaderboard.
			if(!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}
			else
			{
				PlayGameServices.showLeaderboard(GSConfig.LB_1);
			}
			print("Leaderboard_btn Is Pressed");
		}
		if(Achievement_btn.GetScreenRect().Contains(position))
		{
			SoundsScript.myScript.Sound_Button.audio.Play();
			if(!PlayGameServices.isSignedIn())
			{
				PlayGameServices.authenticate();
			}
			else
			{
				PlayGameServices.showAchievements();
			}
			print("Achievement_btn Is Pressed");
		}
	}
	
	/// <summary>
	/// The title slides in over 3 s with a bounce. The four lower buttons rise to y 0.08
	/// (GUITexture positions are viewport fractions, so 8% above the bottom), starting at 1.0, 1.1,
	/// 1.2 and 1.3 s for Store, Settings, Mg and Play.
	/// </summary>
	void MenuIn()
	{
		
		iTween.MoveTo(Title.gameObject, iTween.Hash("x", 0.08, "time", 3, "delay", 0, "easetype", iTween.EaseType.easeOutBounce));
		
		iTween.MoveTo(Store_btn.gameObject, iTween.Hash("y", 0.08, "time", 1,"delay",1, "easetype", iTween.EaseType.easeOutExpo ));
		iTween.MoveTo(Settings_btn.gameObject, iTween.Hash("y", 0.08, "time", 1,"delay",1.1, "easetype", iTween.EaseType.easeOutExpo ));
		iTween.MoveTo(Mg_btn.gameObject, iTween.Hash("y", 0.08, "time", 1,"delay",1.2, "easetype", iTween.EaseType.easeOutExpo ));
		iTween.MoveTo(Play_btn.gameObject, iTween.Hash("y", 0.08, "time", 1,"delay",1.3, "easetype", iTween.EaseType.easeOutExpo ));
		
		// The two small icon buttons fade to half alpha after 0.9 s.
		iTween.FadeTo(Achievement_btn.gameObject,iTween.Hash("alpha",0.5,"time",0.35,"delay",0.9,"easetype",iTween.EaseType.linear));
		iTween.FadeTo(Leaderboard_btn.gameObject,iTween.Hash("alpha",0.5,"time",0.35,"delay",0.9,"easetype",iTween.EaseType.linear));
	}
}
