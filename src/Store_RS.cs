/*
 * Runs the in-app store screen, where taps on three GUITexture buttons start Google Play
 * purchases. Purchase and inventory results write unlock flags to PlayerPrefs. checkLocks reads
 * those flags back and hides the buttons for items already owned, so PlayerPrefs is the state
 * shared between purchase handling and the UI.
 */
using UnityEngine;
using System.Collections.Generic;

public class Store_RS : MonoBehaviour {
	
	public GUITexture Btn_Buy_NoAds;
	public GUITexture Btn_Buy_UnLckAllTrucks;
	public GUITexture Btn_Buy_UnLckLvlnTrucks;
	
	// Use this for initialization
	void Start () 
	{
		// Hides owned items using the saved flags before billing starts, so the screen is correct
		// even if billing never reports back.
		checkLocks();

		string publicKey = "YOUR_GOOGLE_PLAY_PUBLIC_KEY";
		
		GoogleIAB.init(publicKey);
		
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;

		checkLocks();
	}
	
	// Update is called once per frame
	void Update () {
		
		// Acts only on a press of the primary button, and not while the more-games view is
		// showing.
		if(Input.GetMouseButtonDown(0) && !WebViewTest.ismoreGamesShowing)
	{ 
			MovementControl(Input.mousePosition);
		}
	}
	/// <summary>
	/// Every button is tested, not just the first hit. A button counts only if it is active in the
	/// hierarchy, so the hidden buttons of owned items cannot start a purchase.
	/// </summary>
	void MovementControl(Vector2 position)
	{
		if(Btn_Buy_NoAds.GetScreenRect().Contains(position) && Btn_Buy_NoAds.gameObject.activeInHierarchy)
		{
			GoogleIAB.purchaseProduct ("com.cyrivo.citybussimulator3d.removeads","payload that gets stored and returned");
			print("Btn_Buy_NoAdds Is Released");
			
		}
		if(Btn_Buy_UnLckAllTrucks.GetScreenRect().Contains(position) && Btn_Buy_UnLckAllTrucks.gameObject.activeInHierarchy)
		{
			print("Btn_Buy_UnLckAllTrucks Is Released");
			GoogleIAB.purchaseProduct ("com.cyrivo.citybussimulator3d.unlockallbusses","payload that gets stored and returned");
		}
		
		if(Btn_Buy_UnLckLvlnTrucks.GetScreenRect().Contains(position) && Btn_Buy_UnLckLvlnTrucks.gameObject.activeInHierarchy)
		{
			print("Btn_Buy_UnLckLvlnTrucks Is Released");
			GoogleIAB.purchaseProduct ("com.cyrivo.citybussimulator3d.unlockall","payload that gets stored and returned");
		}
	}
	
	/// <summary>
	/// Grants the item for the bought product id and hides its button, then runs checkLocks so the
	/// other buttons follow. For example, buying the full unlock sets all four bus flags, which
	/// also hides the all-buses button.
	/// </summary>
	void purchaseSucceededEvent( GooglePurchase purchase )
	{
		if (purchase.productId == "com.cyrivo.citybussimulator3d.removeads")
		{
			PlayerPrefs.SetString(gameEnum.NoAds,"true");
			Btn_Buy_NoAds.gameObject.SetActive(false);
		}

		if (purchase.productId == "com.cyrivo.citybussimulator3d.unlockallbusses")
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
			Btn_Buy_UnLckAllTrucks.gameObject.SetActive(false);
		}

		if (purchase.productId == "com.cyrivo.citybussimulator3d.unlockall")
		{
			PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
			PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
			// Sets the count to exactly 10, which checkLocks treats as the full unlock; a saved
			// count above 10 is lowered to 10.
			PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
		}

		checkLocks();
	}

	void purchaseFailedEvent( string error, int err )
	{
	}

	void queryInventoryFailedEvent( string error )
	{	
	}

	/// <summary>
	/// Restores the purchases the store reports into the saved flags. The remove-ads case only sets
	/// its flag and relies on the closing checkLocks to hide its button.
	/// </summary>
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		Debug.Log( string.Format( "queryInventorySucceededEvent. total purchases: {0}, total skus: {1}", purchases.Count, skus.Count ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );

		foreach (GooglePurchase purchase in purchases)
		{				
			if (purchase.productId == "com.cyrivo.citybussimulator3d.removeads")
			{
				PlayerPrefs.SetString(gameEnum.NoAds,"true");
			}
			
			if (purchase.productId == "com.cyrivo.citybussimulator3d.unlockallbusses")
			{
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
				Btn_Buy_UnLckAllTrucks.gameObject.SetActive(false);

			}
			
			if (purchase.productId == "com.cyrivo.citybussimulator3d.unlockall")
			{
				PlayerPrefs.SetString(gameEnum.Truck2UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck3UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck4UnLocked,"true");
				PlayerPrefs.SetString(gameEnum.Truck5UnLocked,"true");
				PlayerPrefs.SetInt(gameEnum.LevelsUnlocked, 10);
				Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
				
			}
		}
		
		checkLocks();
	}

	/// <summary>
	/// Only hides buttons and never shows them again. The last test needs all four bus flags plus
	/// at least 10 unlocked levels, so with a saved count of 9 and every bus owned, only the
	/// all-buses button is hidden.
	/// </summary>
	void checkLocks()
	{
		if (PlayerPrefs.GetString(gameEnum.NoAds)=="true")
		{
			Btn_Buy_NoAds.gameObject.SetActive(false);
		}
		
		if (PlayerPrefs.GetString(gameEnum.Truck2UnLocked)=="true" &&
		    PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true" &&
		    PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true" &&
		    PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true")
		{
			Btn_Buy_UnLckAllTrucks.gameObject.SetActive(false);
		}
		
		
		if (PlayerPrefs.GetString(gameEnum.Truck2UnLocked)=="true" &&
		    PlayerPrefs.GetString(gameEnum.Truck3UnLocked)=="true" &&
		    PlayerPrefs.GetString(gameEnum.Truck4UnLocked)=="true" &&
		    PlayerPrefs.GetString(gameEnum.Truck5UnLocked)=="true" &&
		    PlayerPrefs.GetInt(gameEnum.LevelsUnlocked)>=10)
		{
			Btn_Buy_UnLckAllTrucks.gameObject.SetActive(false);
			Btn_Buy_UnLckLvlnTrucks.gameObject.SetActive(false);
		}
		
	}
}
