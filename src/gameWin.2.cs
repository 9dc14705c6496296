/*
 * Runs the level-complete screen. Start first rates the finish time through showRating and adds
 * the resulting level score to the saved total. It also raises the saved unlocked-level count.
 * Next it finds and sizes the GUITextures and starts their iTween entrances. Finally it refreshes
 * the Google button through checklogin, submits the saved total to the leaderboard and subscribes
 * to the sign-in event. Update turns each new press into MovementControl hit tests unless
 * WebViewTest.ismoreGamesShowing is set, and OnDisable removes the event handler that Start added.
 */
using UnityEngine;

public class gameWin : MonoBehaviour
{    
    GUITexture background;  
    GUITexture rateUs;
    GUITexture lboard;  
    GUITexture google;
    GUITexture achiev; 
    GUITexture home;
    GUITexture retry; 
    GUITexture lvlcombox;
    GUITexture next;
    GUITexture title;
    GUITexture mgames;
    GUITexture fb;
    GUITexture lvltext;
    GUITexture star1;
    GUITexture star2;
    GUITexture star3;
    GUITexture scoretxt;
    GUITexture totalscoretxt;
    GUITexture scoretxtbox;
    GUITexture totalscoretxtbox;

    GUITexture notSignedIn;
    /// <summary>
    /// This texture replaces the Google button's image once the player is signed in. Because the
    /// field is public, it is set in the Inspector.
    /// </summary>
    public Texture2D GsignedIn; 

    Vector3 _titlePos = new Vector3(0.12f, 0.79f, 1);
    Vector3 _lvlconboxpos = new Vector3(0.01f, 0.079f, 1);
    Vector3 _homepos = new Vector3(0.35f, 0.12f, 1);
    Vector3 _retrypos = new Vector3(0.84f, 0.12f, 1);
    Vector3 _mgamespos = new Vector3(0.5f, 0.118f, 1);
    Vector3 _nextpos = new Vector3(0.84f, 0.12f, 1);
    Vector3 _fbpos = new Vector3(0.15f, 0.35f, 1);
    Vector3 _scoretxtpos = new Vector3(0.15f, 0.51f, 1);
    Vector3 _totalscoretxtpos = new Vector3(0.15f, 0.51f, 1);
    Vector3 _scoretxtboxpos = new Vector3(0.15f, 0.43f, 1);
    Vector3 _totalscoretxtboxpos = new Vector3(0.15f, 0.43f, 1);

    Vector3 _lvltxtpos = new Vector3(0.31f, 0.5f, 1);

    Vector3 _lboardpos = new Vector3(0.01f, 0.2f, 1);
    Vector3 _googlepos = new Vector3(0.38f, 0.25f, 2);
    Vector3 _achpos = new Vector3(0.1f, 0.2f, 1);
    Vector3 _ratepos = new Vector3(0.2f, 0.5f, 1);

    Vector3 _star1pos = new Vector3(0.2f, 0.58f, 1);
    Vector3 _star2pos = new Vector3(0.2f, 0.58f, 1);
    Vector3 _star3pos = new Vector3(0.2f, 0.58f, 1);


    public static int nextlevel; 
    bool draw2Stars = false;
    bool draw3Stars = false;
    bool draw1Stars = false;
    float _totalSecs;

    int Score = 0;
    int levelscore = 0;
    public static bool levelcomplete = false;
    /// <summary>
    /// These statics survive scene loads. unlocklevel must already be set when this scene starts,
    /// because Start compares it with the saved value.
    /// </summary>
    public static int unlocklevel;
    public static int maxunlocked = 0;
    bool scoreDelay = false;

    /// <summary>
    /// The style is allocated once; OnGUI only changes its size, colour and font on each call.
    /// </summary>
    GUIStyle textStyle = new GUIStyle(); 
    public Font scoreFont;
    bool rateUsclicked = false;
    bool mgamesclicked = false;
    
    void Start()
    {
        showRating();
        // Adds this level's score, which showRating has just set, to the stored running total.
        // GetInt returns 0 for a missing key, so the first win starts from
        // 0.
        PlayerPrefs.SetInt(gameEnum.Score, PlayerPrefs.GetInt(gameEnum.Score) + levelscore);
        // Keeps the saved count at its highest. With 5 stored and unlocklevel 3 nothing changes,
        // while unlocklevel 6 saves 6. A missing key reads as 0.
        if (unlocklevel > PlayerPrefs.GetInt(gameEnum.LevelsUnlocked))
        {
            PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, unlocklevel);
        }

        print(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));

        background = GameObject.Find("BG").guiTexture;  
        background.pixelInset = new Rect(0,0,Screen.width,Screen.height);
        rateUs = GameObject.Find("completetext").guiTexture;  
        rateUs.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/8.5f);
        title = GameObject.Find("title").guiTexture;  
        title.pixelInset = new Rect(0,0,Screen.width/4,Screen.height/10);
        next = GameObject.Find("nextlevel").guiTexture;  
        next.pixelInset = new Rect(0,0,Screen.width/6,Screen.width/21);

        home = GameObject.Find("home").guiTexture;  
        home.pixelInset = new Rect(0,0,Screen.width/9,Screen.width/10);
        mgames = GameObject.Find("mgames").guiTexture;  
        mgames.pixelInset = new Rect(0,0,Screen.width/9,Screen.width/10);
        retry = GameObject.Find("retry").guiTexture;  
        retry.pixelInset = new Rect(0,0,Screen.width/5,Screen.width/22);

        fb = GameObject.Find("fb").guiTexture;  
        fb.pixelInset = new Rect(0,0,Screen.width/4,Screen.width/16);

        lvlcombox = GameObject.Find("innerbox").guiTexture;  
        // The panel is width/1.35 by height/1.1 pixels, about 948 by 655 on a 1280x720 screen.
        lvlcombox.pixelInset = new Rect(0, 0, (Screen.width / 1.35f), (Screen.height / 1.1f));
        scoretxt = GameObject.Find("score").guiTexture;  
        scoretxt.pixelInset = new Rect(0,0,Screen.width/8,Screen.width/16);
        totalscoretxt = GameObject.Find("totalscore").guiTexture;  
        totalscoretxt.pixelInset = new Rect(0,0,Screen.width/4.5f,Screen.width/16);
        scoretxtbox = GameObject.Find("scorebox").guiTexture;  
        scoretxtbox.pixelInset = new Rect(0,0,Screen.width/10,Screen.width/16);
        totalscoretxtbox = GameObject.Find("totalscorebox").guiTexture;  
        totalscoretxtbox.pixelInset = new Rect(0,0,Screen.width/7,Screen.width/16);
        lvltext = GameObject.Find("leveltext").guiTexture;  
        lvltext.pixelInset = new Rect(0,0,Screen.width/2.75f,Screen.width/15);
        lboard = GameObject.Find("lBorad").guiTexture;  
        lboard.pixelInset = new Rect(0,0,Screen.width/9,Screen.width/10);
        google = GameObject.Find("google").guiTexture;  
        google.pixelInset = new Rect(0,0, (Screen.width/5f), Screen.width/23);
        achiev = GameObject.Find("Achievements").guiTexture;  
        achiev.pixelInset = new Rect(0,0,Screen.width/9,Screen.width/10);
        // All three star objects are looked up and sized, but only the one chosen below is moved
        // into view.
        star1 = GameObject.Find("1star").guiTexture; 
        // Star height follows Screen.height, unlike most buttons here, which use the width for
        // both sides.
        star1.pixelInset = new Rect(0,0,Screen.width/6, Screen.height/9);
        star2 = GameObject.Find("2star").guiTexture; 
        star2.pixelInset = new Rect(0,0,Screen.width/6, Screen.height/9);
        star3 = GameObject.Find("3star").guiTexture; 
        star3.pixelInset = new Rect(0,0,Screen.width/6, Screen.height/9);   

        print("Gservices00");
        iTween.FadeTo(background.gameObject , iTween.Hash( "alpha",1, "time",1, "delay",0.3, "easetype","easeincubic"));
        iTween.FadeTo(title.gameObject , iTween.Hash( "alpha",1, "time",1, "delay",0.2, "easetype","easeincubic"));

        iTween.ScaleTo(title.gameObject, iTween.Hash("x", 0.1, "y", 0.1, "time",1, "delay",0, "easetype","easeOutElastic"));
        iTween.MoveTo(title.gameObject, iTween.Hash( "y",_titlePos.y, "time",1, "delay",0, "easetype","easeOutElastic"));
        
        iTween.MoveTo(lvlcombox.gameObject, iTween.Hash( "y",_lvlconboxpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        // home, retry, mgames, next and lvltext slide along x, and the rest slide along y. retry
        // and next share the same x target but have different durations.
        iTween.MoveTo(home.gameObject, iTween.Hash( "x",_homepos.x, "time",.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(retry.gameObject, iTween.Hash( "x",_retrypos.x, "time",.75, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(mgames.gameObject, iTween.Hash( "x",_mgamespos.x, "time",1, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(next.gameObject, iTween.Hash( "x",_nextpos.x, "time",1.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(fb.gameObject, iTween.Hash( "y",_fbpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(scoretxt.gameObject, iTween.Hash( "y",_scoretxtpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(totalscoretxt.gameObject, iTween.Hash( "y",_totalscoretxtpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(scoretxtbox.gameObject, iTween.Hash( "y",_scoretxtboxpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(totalscoretxtbox.gameObject, iTween.Hash( "y",_totalscoretxtboxpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(lvltext.gameObject, iTween.Hash( "x",_lvltxtpos.x, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(lboard.gameObject, iTween.Hash( "y",_lboardpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(google.gameObject, iTween.Hash( "y",_googlepos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(achiev.gameObject, iTween.Hash( "y",_achpos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));
        iTween.MoveTo(rateUs.gameObject, iTween.Hash( "y",_ratepos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));

        // Only one star graphic slides in, checked in the order one, two, three. showRating, called
        // first in Start, has set the flags.
        if(draw1Stars)
        iTween.MoveTo(star1.gameObject, iTween.Hash( "y",_star1pos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));

        else if(draw2Stars)
        iTween.MoveTo(star2.gameObject, iTween.Hash( "y",_star2pos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));


        else if(draw3Stars)
        iTween.MoveTo(star3.gameObject, iTween.Hash( "y",_star3pos.y, "time",0.5, "delay",1, "easetype","easeOutQuint"));

        print("Gservices01");    

        //---------------------------------------------- G Services -----------------------------------


        print("Gservices1");   

        // checklogin runs before the subscription below, so it covers a sign-in that already
        // happened. Later sign-ins arrive through the event.
        checklogin();

        print("Gservices2");

        // The saved total already includes this level's score, added at the top of Start.
        PlayGameServices.submitScore(GSConfig.LB_1, PlayerPrefs.GetInt(gameEnum.Score));    

        print("Gservices3");

        // This += must stay paired with the -= in OnDisable. Otherwise the static event keeps a
        // reference to this component after it is disabled and can still call its handler.
        GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;    
    }

    /// <summary>
    /// Acts only when GSConfig.isSignG is true, swapping in GsignedIn. The null checks let it run
    /// without throwing when a texture was not found.
    /// </summary>
    void checklogin ()
    {   
        if (GSConfig.isSignG == false)
        {
        }   

        if (GSConfig.isSignG == true)
        {
            if ((google != null) && (google.guiTexture != null))
            {
                // Assign texture
                google.guiTexture.texture = GsignedIn;
            }

            if ((notSignedIn != null) && (notSignedIn.guiTexture != null))
            {
                // Assign texture
                notSignedIn.guiTexture.texture = GsignedIn;
            }
        }   
    }

    void OnDisable()
    {
        GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;   
    }

    // Update is called once per frame
    void Update()
    {
        // totalSeconds is rebuilt on each frame as 2 minus Time.time, the seconds since the game
        // started. The test is therefore true on every frame from two seconds in. For example, at
        // Time.time 3.5 the value is -1.5 and scoreDelay is set.
        float totalSeconds = 2.0f;
        totalSeconds -= Time.time;
        
        if (totalSeconds <= 0.0f)
        {
            scoreDelay = true;
            totalSeconds = 2.0f;
        }

        if (Input.GetMouseButtonDown(0))
        {

            if (WebViewTest.ismoreGamesShowing)
            {
                
            }
            else
            {    
                MovementControl(Input.mousePosition);
            }
            
        }
    }

    void showRating ()
    {
        print("On ShowRating Fun");

        // The sign of JControlledCar.timeseconds is dropped, so -45 and 45 rate the same.
        _totalSecs = Mathf.Abs(JControlledCar.timeseconds);

        print ("time" + _totalSecs);
        // Over 120 s gives one star and 100 points, over 30 up to 120 gives two stars and 200, and
        // 30 or less gives three stars and 500. Exactly 30 rates three stars and exactly 120 rates
        // two; 45 s scores 200.
        if(_totalSecs> 30 && _totalSecs <=120)
        {
            draw2Stars = true;
            levelscore = 200;
        }
        else if(_totalSecs > 120)
        {
            draw1Stars = true; 
            levelscore = 100;
        }
        else if(_totalSecs <= 30)
        {   
            print("GREAT.....SHOW 5 STARS");
            
            draw3Stars = true;
            levelscore = 500;
        }
    }

    void OnGUI()
    {
        // Font size follows screen width with integer division: 1280 / 35 gives 36.
        textStyle.fontSize = Screen.width / 35;
        textStyle.normal.textColor = Color.black;       
        textStyle.font = scoreFont; 
    }

    void authenticationSucceededEvent(string param)
    {
        Debug.Log("authenticationSucceededEvent: " + param);
        
        // The handler sets the texture and the shared flag, then calls checklogin, which sees the
        // flag and assigns the same texture again.
        google.guiTexture.texture = GsignedIn;
        GSConfig.isSignG = true;    
        checklogin();
    }

    void MovementControl(Vector2 position)
    {
        // Each test is a separate if, so a press inside overlapping rects triggers every match.
        // Home loads the Menu scene directly.
        if (home.GetScreenRect().Contains(position))
        {
            Application.LoadLevel("Menu");
        }

        // Update acts only on the press, so a held touch works each button once; rateUsclicked
        // also keeps the store page from opening a second time.
        if (rateUs.GetScreenRect().Contains(position) && rateUsclicked == false)
        {
            // rateUsclicked is an instance field, so it starts false again whenever this scene is
            // loaded anew.
            Application.OpenURL("market://details?id=com.calvivia.bussimulator3d");
            rateUsclicked = true;
        }

        if (google.GetScreenRect().Contains(position))
        {
            // Authentication is started once per press. Success comes back through
            // authenticationSucceededEvent.
            PlayGameServices.authenticate();
        }

        if (lboard.GetScreenRect().Contains(position))
        {
            // This shows the same leaderboard, LB_1, that Start submits the total to.
            PlayGameServices.showLeaderboard(GSConfig.LB_1);
        }

        if (achiev.GetScreenRect().Contains(position))
        {
            PlayGameServices.showAchievements();
        }

        if (fb.GetScreenRect().Contains(position))
        {
            print("fb");
            GameConfigs2015.shareNew();
        }
    }

}
