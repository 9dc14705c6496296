/*
 * Caches a Chartboost interstitial at the default location on start, so that a later call to
 * showInterstitial can display it.
 */
using UnityEngine;

public class CBMessages : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
	{
		ChartboostSDK.Chartboost.cacheInterstitial (ChartboostSDK.CBLocation.Default);
		Debug.Log ("renlatia chartboost cacheInterstitials");
	    // If the Android app id still equals this literal, a toast asks for the IDs and SDK setup.
	    if (ChartboostSDK.CBSettings.getAndroidAppId() == "YOUR_CHARTBOOST_APP_ID")
	    {
	        gameConfigs.mee.jarToast("Check: You forgot to change ChartBoost ID's and Setup SDK");
	    }
	}
	
	public void showInterstitial()
	{
		ChartboostSDK.Chartboost.showInterstitial (ChartboostSDK.CBLocation.Default);
		Debug.Log ("renlatia chartboost showInterstitial");
	}
}
