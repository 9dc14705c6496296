/*
 * Runs the store screen. Start finds each named GUITexture in the scene and sizes it from the
 * screen dimensions. It then starts the iTween fades and slides that bring each one into place.
 * Update takes each new press and, unless WebViewTest.ismoreGamesShowing is set, passes the screen
 * point to MovementControl, which hit-tests the home and more-games buttons. Start has to run
 * before any press is handled, because MovementControl reads the home and mgames fields that Start
 * fills.
 */
using UnityEngine;

public class Store : MonoBehaviour
{   
    GUITexture background;
    GUITexture background1;
    GUITexture brsh; 
    GUITexture lboard;  
    GUITexture google;
    GUITexture achiev; 
    GUITexture home;
    GUITexture lvlcomtext;
    GUITexture lvlcombox;
    GUITexture next;
    GUITexture title;
    GUITexture mgames;
    GUITexture fb;
    GUITexture lvltext;
    GUITexture noads;
    GUITexture trucks;
    GUITexture levels;
    GUITexture lockTex1;
    GUITexture lockTex2;    
    GUITexture lockTex3;   

    /// <summary>
    /// Target positions are in viewport units, 0 to 1 from the bottom-left. Start reads only the y
    /// of these (the x as well for _lvltxtpos), so each object's x and z stay where they were
    /// placed in the scene.
    /// </summary>
    Vector3 _titlePos = new Vector3(0.6f,0.846f,1);
    Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
    Vector3 _homepos = new Vector3(0.32f, -0.025f, 1);
    Vector3 _mgamespos = new Vector3(0.58f, -0.025f, 1);
    Vector3 _nextpos = new Vector3(0.44f, 0.075f, 1);
    Vector3 _fbpos = new Vector3(0.15f, 0.06f, 1);
    Vector3 _lvlcomtxtpos = new Vector3(0.15f, 0.67f, 1);
    Vector3 _lvltxtpos = new Vector3(0.5f, 0.75f, 1);

    Vector3 _lboardpos = new Vector3(0.01f, 0, 1);
    Vector3 _googlepos = new Vector3(0.632f, 0.09f, 1);
    Vector3 _achpos = new Vector3(0.1f, 0, 1);
    Vector3 _brshpos = new Vector3(0.2f, 0.2f, 1);

    Vector3 _noadspos = new Vector3(0.12f, 0.305f, 2);
    Vector3 _truckspos = new Vector3(0.36f, 0.305f, 2);
    Vector3 _levelspos = new Vector3(0.599f, 0.305f, 2); 
    Vector3 _lock1pos = new Vector3(0.205f, 0.16f, 6);
    Vector3 _lock2pos = new Vector3(0.4428f, 0.16f, 6);
    Vector3 _lock3pos = new Vector3(0.684f, 0.16f, 6);
    int nextlevel; 

    bool onTimeclick = false;
    bool mgamesclicked = false;

    // Use this for initialization

     void Start () 
    { 
        // GameObject.Find needs an active object with exactly this name. If one is missing it
        // returns null, and the guiTexture access throws, which stops Start before any tween is
        // started.
        background = GameObject.Find("BG").guiTexture;  
        // pixelInset sizes are in pixels and are derived from the screen size, so the layout
        // scales with resolution.
        background.pixelInset = new Rect(0,0,Screen.width,Screen.height);
        background1 = GameObject.Find("BG1").guiTexture;  
        background1.pixelInset = new Rect(0,0,Screen.width/1.75f,Screen.height/2);
        title = GameObject.Find("title").guiTexture;  
        // The title's inset height is 0, so its height comes from its transform scale, which the
        // ScaleTo below grows to 0.1 of the screen height.
        title.pixelInset = new Rect(0, 0, Screen.width/24, 0);

        home = GameObject.Find("home").guiTexture;  
        // Integer division: on a 1280-pixel-wide screen the button is 142 by 128 pixels.
        home.pixelInset = new Rect(0,0,Screen.width/9,Screen.width/10);
        mgames = GameObject.Find("mgames").guiTexture;  
        mgames.pixelInset = new Rect(0,0,Screen.width/9,Screen.width/10);

        noads = GameObject.Find("Noads").guiTexture;  
        // Dividing by 3.4f keeps the fraction, so at 1280 wide each card is about 376.5 by 256
        // pixels.
        noads.pixelInset = new Rect(0, 0, Screen.width / 3.4f, Screen.width / 5);
        trucks = GameObject.Find("trucks").guiTexture;  
        trucks.pixelInset = new Rect(0,0, Screen.width / 3.4f, Screen.width / 5);
		levels = GameObject.Find ("levels").guiTexture;  
		levels.pixelInset = new Rect(0,0,Screen.width / 3.4f, Screen.width / 5);


        lockTex1 = GameObject.Find("lock1").guiTexture;  
        lockTex1.pixelInset = new Rect(0,0, Screen.width/8, Screen.width/16);
        lockTex2 = GameObject.Find("lock2").guiTexture;  
        lockTex2.pixelInset = new Rect(0, 0, Screen.width / 8, Screen.width / 16);
        lockTex3 = GameObject.Find("lock3").guiTexture;  
        lockTex3.pixelInset = new Rect(0, 0, Screen.width / 8, Screen.width / 16);

        // The backgrounds fade in over the first 0.5 s. The buttons, cards and locks wait 1 s
        // before sliding to their y targets.
        iTween.FadeTo(background.gameObject , iTween.Hash( "alpha",1, "time",0.5, "delay",0, "easetype","easeincubic"));
        iTween.FadeTo(background1.gameObject , iTween.Hash( "alpha",1, "time",0.5, "delay",0, "easetype","easeincubic"));
        iTween.FadeTo(title.gameObject , iTween.Hash( "alpha",1, "time",1, "delay",0.2, "easetype","easeincubic"));
        iTween.ScaleTo(title.gameObject, iTween.Hash("x",0.36,"y",0.1, "time",1, "delay",0, "easetype","easeOutElastic"));
        iTween.MoveTo(title.gameObject, iTween.Hash( "y",_titlePos.y, "time",1, "delay",0, "easetype","easeOutElastic"));
        iTween.MoveTo(home.gameObject, iTween.Hash( "y",_homepos.y, "time",.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(mgames.gameObject, iTween.Hash( "y",_mgamespos.y, "time",1, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(noads.gameObject, iTween.Hash( "y", _noadspos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(trucks.gameObject, iTween.Hash( "y", _truckspos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(levels.gameObject, iTween.Hash( "y", _levelspos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
        // This second MoveTo replaces the y move above when it begins at 0.5s, so it carries the
        // same y target. It settles much later, at 4s.
        iTween.MoveTo(title.gameObject, iTween.Hash( "x",_lvltxtpos.x, "y",_titlePos.y, "time",3.5, "delay", 0.5, "easetype","easeoutelastic"));
        iTween.MoveTo(lockTex1.gameObject, iTween.Hash( "y", _lock1pos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(lockTex2.gameObject, iTween.Hash( "y", _lock2pos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
        iTween.MoveTo(lockTex3.gameObject, iTween.Hash( "y", _lock3pos.y, "time", 0.75, "delay", 1, "easetype", "easeOutQuint"));
	}



    // Update is called once per frame
    void Update () {



        // GetMouseButtonDown is true only on the frame the touch begins, so a held press hits a
        // button once.
        if (Input.GetMouseButtonDown(0))
        {

            // While this flag is set, presses are dropped, so none of the buttons respond.
            if (WebViewTest.ismoreGamesShowing)
            {

            }
            else
            {    
                MovementControl(Input.mousePosition);
            }
        }
    }

    /// <summary>
    /// position is Input.mousePosition, in pixels from the bottom-left, which is the same space
    /// GetScreenRect returns, so Contains compares the two directly. The two tests are separate
    /// ifs, so a press inside overlapping rects fires both.
    /// </summary>
    void MovementControl(Vector2 position)
    {
        if (home.GetScreenRect().Contains(position))
        {
            // The destination name is stored in the static Loading.levelName before the Loading
            // scene is loaded.
            Loading.levelName = "Menu 1";
            Application.LoadLevel("Loading");
        }

        if (mgames.GetScreenRect().Contains(position) && mgamesclicked == false)
        {
            print("MoreGames Btn");
            Application.OpenURL("market://search?q=JaltaTro");
        }
    }
}
