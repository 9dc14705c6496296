/*
 * Drives the level-select scene. Start marks every level as locked or unlocked from the saved
 * unlock count, and Update raycasts each click from the main camera into the level objects. A
 * click on Level1, or on LevelN when the saved count is at least N, stores that level's name in
 * the static selectedLevel and calls goToOtherLevel. goToOtherLevel hands the name to the Loading
 * scene unless the came-from-level-complete flag is set. unlockShareBike is a static entry point
 * that hides the share button Start located.
 */
using UnityEngine; 

public class Levelselection : MonoBehaviour 
{ 	
	/// <summary>
	/// Holds the scene name of the last pick, such as LEVEL3, which goToOtherLevel copies into
	/// Loading.levelName.
	/// </summary>
	public static string selectedLevel;
	private GameObject f1btns ;
	private GameObject f2btns ;
	private Shader shader1;
	private Texture2D before;
	private Texture2D after;
	private RaycastHit hit = new RaycastHit();
	private Ray ray = new Ray();
	
	private GameObject level1;
	private GameObject level2;
	private GameObject level3;
	private GameObject level4;
	private GameObject level5;
	private GameObject level6;
	private GameObject level7;
	private GameObject level8;
	private GameObject level9;
	private GameObject level10;
	/// <summary>
	/// Static so unlockShareBike can reach it without an instance; it stays null until Start runs
	/// in this scene.
	/// </summary>
	private static GameObject fbShareButton;
	private GameObject fiveUnlock; 
	private GameObject sevenUnlock; 
	private GameObject eightUnlock; 
	private GameObject nineUnlock; 
	
	
	private int bikesUnlocked;
	
	public static bool cameFromLevelCompeter= false;
	
	
	public static selectedBikeData mee;
	private GameObject lockTex2;
	/// <summary>
	/// Every level starts with the lock texture except Level1. checkLevelsLockStatus then swaps in
	/// the unlock texture up to the stored count.
	/// </summary>
	void Start()
	{ 
        SelectCar.clickCount = 0;
		// Both textures load by name from a Resources folder; the as cast yields null if the asset
		// is not a Texture2D.
		before = Resources.Load ("lock") as Texture2D;
		after = Resources.Load ("unlock") as Texture2D;
		
		level1= GameObject.Find("Level1");
		level1.transform.renderer.material .mainTexture = after;
		
		level2= GameObject.Find("Level2");
		level2.transform.renderer.material .mainTexture = before;
		
		level3= GameObject.Find("Level3");
		level3.transform.renderer.material .mainTexture = before;	
		
		level4= GameObject.Find("Level4");
		level4.transform.renderer.material .mainTexture = before;	
		
		level5= GameObject.Find("Level5");
		level5.transform.renderer.material .mainTexture = before;	
		
        level6 = GameObject.Find("Level6");
        level6.transform.renderer.material .mainTexture = before;	
        
        level7 = GameObject.Find("Level7");
        level7.transform.renderer.material .mainTexture = before;	
        
        level8 = GameObject.Find("Level8");
        level8.transform.renderer.material .mainTexture = before;	
        
        level9 = GameObject.Find("Level9");
        level9.transform.renderer.material .mainTexture = before;	
        
        level10= GameObject.Find("Level10");
        level10.transform.renderer.material .mainTexture = before;	
		
		fiveUnlock = GameObject.Find("5Unlock"); 
		sevenUnlock = GameObject.Find("7Unlock"); 
		eightUnlock = GameObject.Find("8Unlock"); 
		nineUnlock = GameObject.Find("9Unlock"); 

		fbShareButton = GameObject.Find("fbshare"); 
        
        // Must run after every levelN field is found above, since it writes their materials.
        checkLevelsLockStatus();
	}
    void move(Vector2 position){}
	void Update()
	{
         if (Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
		{
			move(Input.mousePosition);
			
			
            // Rays reach 100 units from the main camera, so only colliders within that range can
            // be picked.
            ray = Camera.main.ScreenPointToRay(Input.mousePosition);
            if(Physics.Raycast(ray, out hit, 100))
            {
                // Level1 needs no unlock check, so it can always be picked.
                if(hit.transform.name == "Level1")
                {
                    selectedLevel = "LEVEL1";
                    print(selectedLevel + "got selected");
                    goToOtherLevel();
                    
                }
                
                // Each later level needs a saved count of at least its number: with 4 stored, a
                // Level4 click loads it and a Level5 click does nothing. The texture is set to
                // unlocked again before loading.
                if(hit.transform.name == "Level2" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=2){
                       level2.transform.renderer.material .mainTexture =after;
                      selectedLevel="LEVEL2"; goToOtherLevel();
                    
                }   
                 if(hit.transform.name == "Level3" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=3){
                       level3.transform.renderer.material .mainTexture =after;
                      selectedLevel="LEVEL3"; goToOtherLevel();
                    
                 }  
                 if(hit.transform.name == "Level4" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=4){
                       level4.transform.renderer.material .mainTexture =after;
                       selectedLevel="LEVEL4"; goToOtherLevel();
                    
                 }              
                 if(hit.transform.name == "Level5" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=5){
                       level5.transform.renderer.material .mainTexture =after;
                       selectedLevel="LEVEL5"; goToOtherLevel();
                    
                 }    
                 if(hit.transform.name == "Level6" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=6){
                       level6.transform.renderer.material .mainTexture =after;
                       selectedLevel="LEVEL6"; goToOtherLevel();
                    
                 }    
                 if(hit.transform.name == "Level7" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=7){
                       level7.transform.renderer.material .mainTexture =after;
                       selectedLevel="LEVEL7"; goToOtherLevel();
                    
                 }  
                 if(hit.transform.name == "Level8" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=8){
                       level8.transform.renderer.material .mainTexture =after;
                       selectedLevel="LEVEL8"; goToOtherLevel();
                    
                 }   
                 if(hit.transform.name == "Level9" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=9){
                       level9.transform.renderer.material .mainTexture =after;
                       selectedLevel="LEVEL9"; goToOtherLevel();
                     
                    
                 }   
                 if(hit.transform.name == "Level10" && PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10){
                       level10.transform.renderer.material .mainTexture =after;
                       selectedLevel="LEVEL10"; goToOtherLevel();
                    
                 }
                 
                 
                
                
                
                // Prints the name of every hit, whether it was selectable or not.
                print(hit.transform.name + "hit.transform.name");                
            }	
		}	
	}
	/// <summary>
	/// On arrival from the level-complete screen, the first selection only clears the flag and does
	/// not load. selectedLevel keeps the chosen name, and the next selection loads it.
	/// </summary>
	void goToOtherLevel(){
		// The flag read here is selectedBikeData's, set by the level-complete Next button.
		if(selectedBikeData.cameFromLevelCompeter)
		{
			selectedBikeData.cameFromLevelCompeter= false;
		}
		else
		{
			// Uses the same hand-off as LevelComplete: set Loading.levelName, then load the
			// Loading scene.
			Loading.levelName = selectedLevel;
			Application.LoadLevel("Loading");
		}
	}
    /// <summary>
    /// Being public, it can be called again after the count changes. Each check is independent: a
    /// stored 5 swaps Level2 through Level5, and 0, the GetInt default when nothing is saved, swaps
    /// none.
    /// </summary>
    public void checkLevelsLockStatus()
    {
		lockTex2= GameObject.Find ("fbshare");
        GameObject lockTex3 = GameObject.Find("lock3");
        GameObject lockTex4 = GameObject.Find("lock4");
        GameObject lockTex5 = GameObject.Find("lock5");
        
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 2) 
            {
           		level2.transform.renderer .material.mainTexture = after;
            }
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
            {
           		level3.transform.renderer .material.mainTexture = after;
            }
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 4)
            {
            	level4.transform.renderer .material.mainTexture = after;
            }
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
            {
            	level5.transform.renderer .material.mainTexture = after;
            }  
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 6)
            {
            	level6.transform.renderer .material.mainTexture = after;
            }  
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
            {
            	level7.transform.renderer .material.mainTexture = after;
            }  
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 8)
            {
            	level8.transform.renderer .material.mainTexture = after;
            }   
            if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
            {
            	level9.transform.renderer .material.mainTexture = after;
            }
             if(PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 10)
            {
            	level10.transform.renderer .material.mainTexture = after;
            } 
             
        
         
         print("gameenum" +PlayerPrefs.GetInt(gameEnum.LevelsUnlocked));   
      
    }
    /// <summary>
    /// Needs Start to have run in this scene first, since fbShareButton is only assigned there;
    /// SetActive(false) stops the button from drawing and receiving clicks.
    /// </summary>
    public static void unlockShareBike()
    {
    	GameObject lockTex2= GameObject.Find ("lock2");
		fbShareButton.SetActive(false);
    }
	
}
