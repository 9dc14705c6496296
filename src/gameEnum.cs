/*
 * Holds shared string keys as static fields; the truck fields carry bike-named values, so anything
 * using them matches on those values, not on the field names.
 */
using UnityEngine;

public class gameEnum : MonoBehaviour {
	public static string Score = "Score";
	public static string LevelsUnlocked="LevelsUnlocked";
	public static string Truck2UnLocked = "bike1data";
	public static string Truck3UnLocked = "bike2data";
	public static string Truck4UnLocked = "bike3data";
	public static string Truck5UnLocked="bike4data";
	
	
	public static string NoAds = "NoAds";
	public static string gplusclicked = "gplus";

	void Start () {
	
	}

}
