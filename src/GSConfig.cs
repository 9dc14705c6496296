/*
 * Starts Play Games Services on mobile builds and records a successful sign-in in the static
 * isSignG flag. It also unlocks achievements based on the saved count of unlocked levels. The
 * sign-in handler is added in Start and removed in OnDisable, in both cases only when
 * gameConfigs.ForMobile is set.
 */
using UnityEngine;

public class GSConfig : MonoBehaviour {
	public static bool isSignG;

	public static string LB_1 = "YOUR_LEADERBOARD_ID";
	public static string ACH_1 = "YOUR_ACHIEVEMENT_ID_1";
	public static string ACH_2 = "YOUR_ACHIEVEMENT_ID_2";
	public static string ACH_3 = "YOUR_ACHIEVEMENT_ID_3";
	public static string ACH_4 = "YOUR_ACHIEVEMENT_ID_4";
	public static string ACH_5 = "YOUR_ACHIEVEMENT_ID_5";


	// Use this for initialization
	void Start () 
	{
		if (gameConfigs.ForMobile)
		{
			PlayGameServices.init ("YOUR_PLAY_GAMES_APP_ID",true, true,true);
		
			GPGManager.authenticationSucceededEvent += authenticationSucceededEvent;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}

	void OnDisable()
	{
		if (gameConfigs.ForMobile)
		{
			GPGManager.authenticationSucceededEvent -= authenticationSucceededEvent;
		}
	}

	void authenticationSucceededEvent( string param )
	{
	
		// Set here and never cleared in this class.
		isSignG = true;
	}

	/// <summary>
	/// Each check is independent, so a saved count of 9 unlocks ACH_1 through ACH_4 in one call,
	/// and calling again repeats those unlock requests.
	/// </summary>
	public static void checkAchievments()
	{
		if (gameConfigs.ForMobile)
		{
			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 3)
			{
				PlayGameServices.unlockAchievement(ACH_1, true);
			}


			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 5)
			{
				PlayGameServices.unlockAchievement(ACH_2, true);
			}


			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 7)
			{
				PlayGameServices.unlockAchievement(ACH_3, true);
			}


			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 9)
			{
				PlayGameServices.unlockAchievement(ACH_4, true);
			}


			if (PlayerPrefs.GetInt(gameEnum.LevelsUnlocked) >= 11)
			{
				PlayGameServices.unlockAchievement(ACH_5, true);
			}
		}
	}
}
