/*
 * Draws the level-select screen as ten immediate-mode buttons laid out in a grid. Each button
 * loads scene "LEVEL" plus its number if the unlock count saved in PlayerPrefs allows it. The
 * count is read once in Start, so unlocks saved while this scene is open do not show until it
 * reloads.
 */
using UnityEngine;

public class levels : MonoBehaviour 
{
	/// <summary>
	/// A missing key reads as 0, which leaves only level 1 open.
	/// </summary>
	private int levelcompletecheck1;

	// Use this for initialization
	void Start () 
	{
		levelcompletecheck1 = PlayerPrefs.GetInt(gameEnum.LevelsUnlocked);
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

	void OnGUI()
	{
		// Positions are fractions of the screen in GUI coordinates, with the origin at the top
		// left. On an 800×480 screen, lv1 sits at (133, 60) and is 100×60. Level 10 sits alone in
		// the middle column of the fourth row.
		Rect lv1= new Rect(Screen.width/6, (Screen.height/8), (Screen.width/8), (Screen.height/8));
		Rect lv2= new Rect(Screen.width/3, (Screen.height/8), (Screen.width/8), (Screen.height/8));
		Rect lv3= new Rect(Screen.width/2, (Screen.height/8), (Screen.width/8), (Screen.height/8));
		Rect lv4= new Rect(Screen.width/6, Screen.height/3.5f, (Screen.width/8), (Screen.height/8));
		Rect lv5= new Rect(Screen.width/3, Screen.height/3.5f, (Screen.width/8), (Screen.height/8));
		Rect lv6 = new Rect (Screen.width / 2, Screen.height / 3.5f, (Screen.width / 8), (Screen.height / 8));

		Rect lv7 = new Rect(Screen.width/6, Screen.height/2.25f, (Screen.width/8), (Screen.height/8));
		Rect lv8 = new Rect(Screen.width/3, Screen.height/2.25f, (Screen.width/8), (Screen.height/8));
		Rect lv9 = new Rect(Screen.width/2, Screen.height/2.25f, (Screen.width/8), (Screen.height/8));
		Rect lv10 = new Rect(Screen.width/3, Screen.height/1.6f, (Screen.width/8), (Screen.height/8));





		// Level 1 loads no matter what count is stored.
		if(GUI.Button(lv1, "LEVEL 1"))
		{
			 Application.LoadLevel("LEVEL1");
		}
		
		if(GUI.Button(lv2, "LEVEL 2"))
		{
			// For integers, "greater than N-1 or equal to N" means the count is at least N. With 4
			// stored, levels 1 to 4 load and higher buttons do nothing.
			if(levelcompletecheck1 > 1 || levelcompletecheck1 == 2)
			{
			
				Application.LoadLevel("LEVEL2");
			
			}
		}
		
		if(GUI.Button(lv3, "LEVEL 3"))
		{
			if(levelcompletecheck1 > 2 || levelcompletecheck1 == 3)
			{
					
					Application.LoadLevel("LEVEL3");
					
			}
		}
		
		if(GUI.Button(lv4, "LEVEL 4"))
		{
			if(levelcompletecheck1 > 3 || levelcompletecheck1 == 4)
			{
				
				Application.LoadLevel("LEVEL4");
				
			}
		}
		
		if(GUI.Button(lv5, "LEVEL 5"))
		{
			if(levelcompletecheck1 > 4 || levelcompletecheck1 == 5)
			{
				
				Application.LoadLevel("LEVEL5");
				
			}
		}
		
		if(GUI.Button(lv6, "LEVEL 6"))
		{
			if(levelcompletecheck1 > 5 || levelcompletecheck1 == 6)
			{
				
				Application.LoadLevel("LEVEL6");
				
			}
		}
		
		if(GUI.Button(lv7, "LEVEL 7"))
		{
			if(levelcompletecheck1 > 6 || levelcompletecheck1 == 7)
			{
				
				Application.LoadLevel("LEVEL7");
				
			}
		}
		
		if(GUI.Button(lv8, "LEVEL 8"))
		{
			if(levelcompletecheck1 > 7 || levelcompletecheck1 == 8)
			{
				
				Application.LoadLevel("LEVEL8");
				
			}
		}
		
		if(GUI.Button(lv9, "LEVEL 9"))
		{
			if(levelcompletecheck1 > 8 || levelcompletecheck1 == 9)
			{
				
				Application.LoadLevel("LEVEL9");
				
			}
		}
		
		if(GUI.Button(lv10, "LEVEL 10"))
		{
			if(levelcompletecheck1 > 9 || levelcompletecheck1 == 10)
			{
				
				Application.LoadLevel("LEVEL10");
				
			}
		}
	}
}
