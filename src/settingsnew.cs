/*
 * Builds an animated menu screen from scene objects found by name. Start fetches each GUITexture,
 * sizes its pixel inset from the current screen size, and then starts iTween moves and fades that
 * slide items to fixed viewport targets with staggered delays. Update responds to a fresh
 * left-mouse press by hit-testing two buttons. The home button fades the background out and loads
 * the menu scene after half a second, while the other button opens a store search link.
 */
using UnityEngine;
using MelviMex;

public class settingsnew : MonoBehaviour {
 private GUITexture background;
 private GUITexture background1;

private GUITexture vehicle;
	private GUITexture lboard;
 private GUITexture google;
 private GUITexture achiev;
 private GUITexture home;
 private GUITexture lvlcomtext;
 private GUITexture lvlcombox;
 private GUITexture mute;
 private GUITexture title;
 private GUITexture mgames;
 private GUITexture fb;
 private GUITexture lvltext;
 private GUITexture noAds;
 private GUITexture copyright;
 private GUITexture bribevia;
 private bool mgamesclicked = false;

	/// <summary>
	/// GuiTextureSizer divides design sizes by these; for example 144 / 1280 gives 0.1125 of the
	/// screen width.
	/// </summary>
	private	float GUIPageWidth = 1280.0f; // Your GUI is designed for this width
	private	float GUIPageHeight = 800.0f; // Your GUI is designed for this height


 /// <summary>
 /// Targets are in viewport units, 0 to 1 across the screen; each tween reads only one axis, so the
 /// other axis keeps its scene value.
 /// </summary>
 Vector3 _titlePos = new Vector3(0.08f, 0.25f, 1.0f);
 Vector3 _lvlconboxpos = new Vector3(0.01f, 0.05f, 1.0f);

 Vector3 _homepos = new Vector3(0.48f, 0.12f, 1.0f);
 Vector3 _retrypos = new Vector3(0.23f, 0.388f, 1.0f);
 Vector3 _mgamespos = new Vector3(0.28f, 0.12f, 1.0f);
 Vector3 _mutepos= new Vector3(0.68f, 0.12f, 1.0f);
 Vector3 _fbpos = new Vector3(0.15f, 0.38f, 1.0f);

 Vector3 _lvlcomtxtpos = new Vector3(0.45f, 0.55f, 1.0f);
 Vector3 _lvltxtpos = new Vector3(0.45f, 0.812f, 1.0f);

 Vector3 _achpos = new Vector3(0.64f, 0.7f, 1.0f);
 Vector3 _lboardpos=new Vector3(0.88f, 0.7f, 1.0f);

 Vector3 _googlepos = new Vector3(0.69f, 0.71f, 1.0f);
 Vector3 _noadPos = new Vector3(-0.1f, 0.38f, 1.0f);

 Vector3 _timuzpos = new Vector3(0.64f, 0.35f, 1.0f);
 Vector3 _copypos = new Vector3(0.64f, 0.02f, 1.0f);


 void Start ()
 {
  // Each lookup needs a scene object of exactly this name with a GUITexture; if one is missing,
  // reading guiTexture throws and the rest of Start is skipped.
  background=GameObject.Find("BG").guiTexture;
  // A zero-origin inset as large as the screen stretches the background over the whole display.
  background.pixelInset=new Rect(0.0f,0.0f,Screen.width,Screen.height);
  background1=GameObject.Find("BG1").guiTexture;
  background1.pixelInset=new Rect(0.0f,0.0f,Screen.width,Screen.height);
  vehicle=GameObject.Find("vehicle").guiTexture;
  // Screen.width / 2 is integer division, while the height divided by 1.3f stays fractional.
  vehicle.pixelInset=new Rect(0f, 0f, Screen.width/2, (Screen.height/1.3f));

          title=GameObject.Find("title").guiTexture;
          // Both sides come from Screen.width, so the icon keeps one shape on any screen; on a
          // 1280-wide screen, integer division gives 142 by 128 pixels.
          title.pixelInset=new Rect(0.0f,0.0f,Screen.width/9,Screen.width/10);

        mute=GameObject.Find("mute").guiTexture;
        mute.pixelInset=new Rect(0.0f,0.0f,Screen.width/9, Screen.width/10);

          home=GameObject.Find("home").guiTexture;

        mgames=GameObject.Find("mgames").guiTexture;
        mgames.pixelInset=new Rect(0.0f,0.0f,Screen.width/9,Screen.width/10);

           fb=GameObject.Find("setting").guiTexture;
           fb.pixelInset=new Rect(0.0f, 0.0f, Screen.width/13, Screen.width/15);

          lvlcombox=GameObject.Find("innerbox").guiTexture;
          lvlcombox.pixelInset=new Rect(0.0f,0.0f,Screen.width/1.35f,Screen.height/1.1f);
           lvlcomtext=GameObject.Find("lvltext").guiTexture;
           lvlcomtext.pixelInset=new Rect(0.0f,0.0f,Screen.width/4,Screen.width/10);

          lvltext=GameObject.Find("leveltext").guiTexture;
          lvltext.pixelInset=new Rect(0.0f, 0.0f,Screen.width/6,Screen.width/24);


          lboard=GameObject.Find("lBorad").guiTexture;
          lboard.pixelInset=new Rect(0.0f,0.0f,Screen.width/9.5f,Screen.height/4);
          google=GameObject.Find("google").guiTexture;
        google.pixelInset=new Rect(0.0f,0.0f,Screen.width/5,Screen.height/12);


        achiev=GameObject.Find("Achievements").guiTexture;
          achiev.pixelInset=new Rect(0.0f,0.0f,Screen.width/9.5f,Screen.height/4);

          noAds=GameObject.Find("gplus").guiTexture;
          noAds.pixelInset=new Rect(0.0f, 0.0f, Screen.width/13,Screen.width/14);

        copyright=GameObject.Find("copyright").guiTexture;
        copyright.pixelInset=new Rect(0.0f, 0.0f, Screen.width/3,Screen.width/17);

        bribevia=GameObject.Find("webaddress").guiTexture;
        bribevia.pixelInset=new Rect(0.0f, 0.0f, Screen.width/4,Screen.width/12);


        iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",0,"easetype","easeincubic"));
        iTween.MoveTo(lvlcombox.gameObject,iTween.Hash("y",_lvlconboxpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));


        iTween.MoveTo(home.gameObject,iTween.Hash("x",_homepos.x,"time",1,"delay",0.6,"easetype","easeOutQuint"));

        iTween.MoveTo(mgames.gameObject,iTween.Hash("x",_mgamespos.x,"time",1,"delay",0.6,"easetype","easeOutQuint"));

        iTween.MoveTo(mute.gameObject,iTween.Hash("x",_mutepos.x,"time",1.5,"delay",0.6,"easetype","easeOutQuint"));

        iTween.MoveTo(fb.gameObject,iTween.Hash("x",_fbpos.x,"time",1,"delay",1,"easetype","easeOutQuint"));
        iTween.FadeTo(lvlcomtext.gameObject,iTween.Hash("alpha",1,"time",0.5,"delay",1,"easetype","easeincubic"));
        iTween.FadeTo(background.gameObject,iTween.Hash("alpha",1,"time",1,"delay",1,"easetype","easeincubic"));
        iTween.MoveTo(lvltext.gameObject,iTween.Hash("x",_lvltxtpos.x,"time",3.5,"delay",0.5,"easetype","easeoutelastic"));

        iTween.MoveTo(lboard.gameObject,iTween.Hash("y",_lboardpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
        iTween.MoveTo(google.gameObject,iTween.Hash("y",_googlepos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
        iTween.MoveTo(achiev.gameObject,iTween.Hash("y",_achpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));
        iTween.MoveTo(noAds.gameObject,iTween.Hash("y",_noadPos.y,"time",1,"delay",1,"easetype","EaseInOutElastic"));
        iTween.MoveTo(bribevia.gameObject,iTween.Hash("y",_timuzpos.y,"time",0.5,"delay",1,"easetype","easeOutQuint"));


        iTween.MoveTo(copyright.gameObject,iTween.Hash("y",_copypos.y,"time",0.8f,"delay",1,"easetype","EaseInOutElastic"));

        // On a 1920 by 1080 screen this gives 1920 × 144 / 1280 = 216 wide and 1080 × 83 / 800 ≈
        // 112 high.
        GuiTextureSizer(home,144f,83f);
 }

	/// <summary>
	/// Scales a size drawn for the 1280 by 800 design to the current screen, each axis on its own,
	/// so the shape stretches when the screen ratio is not 16:10.
	/// </summary>
	void  GuiTextureSizer(GUITexture GUITextureName, float GUITextureWidth, float GUITextureHeight){
		GUITextureName.pixelInset = new Rect(0.0f, 0.0f, Screen.width * (GUITextureWidth / GUIPageWidth), Screen.height * (GUITextureHeight / GUIPageHeight));
	}

 void fbShareSuccess()
 {
  Debug.Log("Shared Successfully");
 }
 void Update()
 {
        // This is true only on the press, not on every frame the button is held. Input is ignored
        // while WebViewTest.ismoreGamesShowing is set.
        if (Input.GetMouseButtonDown(0)) {
        if (!WebViewTest.ismoreGamesShowing) {
                MovementControl(Input.mousePosition);
        }
  }
 }
 /// <summary>
 /// Called by name through Invoke, so the method name and that string must match.
 /// </summary>
 void  LoadOnHome(){
  Application.LoadLevel("Menu 1");
 }


 void MovementControl( Vector2 position ){
  // GUITexture screen rects and mouse positions both count pixels from the bottom-left corner, so
  // they compare directly; the mouse z is dropped in the Vector2 conversion.
  if(home.GetScreenRect().Contains(position)){

                // Needs an object named bgFadeObj with a BgFade component; the 0.5 s delay lets
                // the fade play before the scene switch.
                GameObject.Find("bgFadeObj").GetComponent<BgFade>().FadeOut();
                Invoke("LoadOnHome",0.5f);

  }
        // This is a separate if, not else-if, so a press inside both rects would trigger both
        // actions.
        if(mgames.GetScreenRect().Contains(position)){
                Application.OpenURL("market://search?q=JaltaTro");
    }


 }
}
