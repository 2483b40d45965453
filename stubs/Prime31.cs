// Stand-in of the Prime31 Google Play billing plugin (GoogleIAB, GoogleIABManager's events,
// GooglePurchase, GoogleSkuInfo, Prime31.Utils), written from its callers in src/. There is no
// store: it answers unpaid. Nothing here makes a purchase succeed.
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public static class GoogleIAB
{
	public static void init(string key)
	{
		Debug.Log("GoogleIAB.init(" + key + ")");
		GoogleIABManager.raiseBillingSupported();
	}

	/// <summary>
	/// Nothing is owned; each asked id is listed, with no price known.
	/// </summary>
	public static void queryInventory(string[] skus)
	{
		Debug.Log("GoogleIAB.queryInventory(" + string.Join(", ", skus) + ")");
		List<GoogleSkuInfo> infos = new List<GoogleSkuInfo>();
		foreach (string sku in skus) {
			GoogleSkuInfo info = new GoogleSkuInfo();
			info.productId = sku;
			infos.Add(info);
		}
		GoogleIABManager.raiseQueryInventorySucceeded(new List<GooglePurchase>(), infos);
	}

	public static void purchaseProduct(string sku, string developerPayload)
	{
		Debug.Log("GoogleIAB.purchaseProduct(" + sku + ")");
		GoogleIABManager.raisePurchaseFailed("unpaid: " + sku, 1);
	}

	public static void consumeProduct(string sku)
	{
		Debug.Log("GoogleIAB.consumeProduct(" + sku + ")");
		GoogleIABManager.raiseConsumePurchaseFailed("not owned: " + sku);
	}
}

public static class GoogleIABManager
{
	public static event Action billingSupportedEvent;
	public static event Action<string> billingNotSupportedEvent;
	public static event Action<GooglePurchase> purchaseSucceededEvent;
	public static event Action<string, int> purchaseFailedEvent;
	public static event Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
	public static event Action<string> queryInventoryFailedEvent;
	public static event Action<GooglePurchase> consumePurchaseSucceededEvent;
	public static event Action<string> consumePurchaseFailedEvent;

	internal static void raiseBillingSupported()
	{
		if (billingSupportedEvent != null)
			billingSupportedEvent();
	}

	internal static void raiseQueryInventorySucceeded(List<GooglePurchase> purchases, List<GoogleSkuInfo> skus)
	{
		if (queryInventorySucceededEvent != null)
			queryInventorySucceededEvent(purchases, skus);
	}

	internal static void raisePurchaseFailed(string error, int response)
	{
		if (purchaseFailedEvent != null)
			purchaseFailedEvent(error, response);
	}

	internal static void raiseConsumePurchaseFailed(string error)
	{
		if (consumePurchaseFailedEvent != null)
			consumePurchaseFailedEvent(error);
	}
}

public class GooglePurchase
{
	public string productId;

	public override string ToString()
	{
		return "GooglePurchase " + productId;
	}
}

public class GoogleSkuInfo
{
	public string productId;
	public string price;

	public override string ToString()
	{
		return "GoogleSkuInfo " + productId + " " + price;
	}
}

namespace Prime31
{
	public static class Utils
	{
		/// <summary>
		/// Prints the object, or each item of a list.
		/// </summary>
		public static void logObject(object obj)
		{
			IList list = obj as IList;
			if (list == null) {
				Debug.Log(obj.ToString());
				return;
			}
			Debug.Log(list.Count + " items");
			foreach (object item in list)
				Debug.Log(item.ToString());
		}
	}
}
