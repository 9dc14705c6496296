// Stand-in for the Google billing plug-in (billing service): it answers unpaid. purchaseProduct
// records the request and raises GoogleIABManager.purchaseFailedEvent. A purchase success or an
// inventory comes only from a test's own call of GoogleIABManager.purchaseSucceeded or
// queryInventorySucceeded, the callbacks the device would make.
using System;
using System.Collections.Generic;

public class GooglePurchase
{
	public string productId;
}

public class GoogleSkuInfo
{
}

public static class GoogleIAB
{
	public static readonly List<string> calls = new List<string>();

	public static void init(string publicKey) { calls.Add("init"); Console.WriteLine("[billing] init"); }

	public static void purchaseProduct(string sku, string developerPayload)
	{
		calls.Add("purchaseProduct " + sku);
		Console.WriteLine("[billing] purchase " + sku + ": not paid");
		GoogleIABManager.purchaseFailed("not paid", 1);
	}
}

public static class GoogleIABManager
{
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;

	public static void purchaseSucceeded(GooglePurchase purchase) { if (purchaseSucceededEvent != null) purchaseSucceededEvent(purchase); }
	public static void queryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus) { if (queryInventorySucceededEvent != null) queryInventorySucceededEvent(purchases, skus); }
	internal static void purchaseFailed(string error, int response) { if (purchaseFailedEvent != null) purchaseFailedEvent(error, response); }

	/// <summary>Drops every handler, as a fresh start of the app would.</summary>
	public static void Reset() { purchaseSucceededEvent = null; purchaseFailedEvent = null; queryInventorySucceededEvent = null; queryInventoryFailedEvent = null; }
}

namespace Prime31
{
	public static class Utils
	{
		public static void logObject(object obj)
		{
			System.Collections.IEnumerable items = obj as System.Collections.IEnumerable;
			if (items == null) { Console.WriteLine(obj); return; }
			foreach (object item in items) Console.WriteLine(item);
		}
	}
}
