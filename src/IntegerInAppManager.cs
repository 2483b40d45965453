/*
 * Connects to Google Play billing through Prime31 GoogleIAB and consumes every purchase. At Start
 * it initializes with the key from IntegerInApps, subscribes to GoogleIABManager events and
 * queries inventory for allSkus. A successful purchase, and any owned item found by the inventory
 * query, is consumed. Only a successful consume calls IntegerInApps.purchaseSucessEvent to grant
 * the item, so every product stays buyable again.
 */
using UnityEngine;
using System.Collections.Generic;

public class IntegerInAppManager : MonoBehaviour {

	/// <summary>
	/// Null until the first successful inventory query.
	/// </summary>
	public static List<GoogleSkuInfo> storeProducts = null;

	// Use this for initialization
	void Start () {

		// With an empty key, init is skipped, but the handlers are still added and the query still
		// runs.
		if (!string.IsNullOrEmpty(IntegerInApps.Instance.key)) {
		
			GoogleIAB.init(IntegerInApps.Instance.key);
		}
		
		// Handlers are added before queryInventory, so its result events reach them.
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.purchaseSucceededEvent += purchaseSucceededEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.consumePurchaseSucceededEvent += consumePurchaseSucceededEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
		
		GoogleIAB.queryInventory(IntegerInApps.Instance.allSkus);

		
		
		print("InApp initialize the store");
		
	}

	//events for inapp purchasing

	void billingSupportedEvent()
	{
		Debug.Log("InApp billingSupportedEvent");
	}
	void billingNotSupportedEvent( string error )
	{
		Debug.Log("InApp billingNotSupportedEvent: " + error);
	}

	
	void purchaseSucceededEvent( GooglePurchase purchase ) {
		Debug.Log("InApp purchased Item=" + purchase.productId);

		// The item is granted only in consumePurchaseSucceededEvent, not here.
		GoogleIAB.consumeProduct(purchase.productId);
	}
	void purchaseFailedEvent( string error, int response ) {
		Debug.Log("purchaseFailedEvent: " + error + ", response: " + response);
		
		// Querying again lets queryInventorySucceededEvent consume any product the store still
		// lists as owned.
		GoogleIAB.queryInventory(IntegerInApps.Instance.allSkus);
	}
	void queryInventoryFailedEvent( string error ) {
	}
	void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus ) {
		
		storeProducts = skus;
		Debug.Log( string.Format( "queryInventorySucceededEvent.==" ) );
		Prime31.Utils.logObject( purchases );
		Prime31.Utils.logObject( skus );
		
		foreach( GooglePurchase purchase in purchases )
		{
			Debug.Log("InApp found owned Item Warning..###"+purchase.productId);
			// Owned purchases left unconsumed from earlier sessions are consumed here, then
			// granted through consumePurchaseSucceededEvent.
			GoogleIAB.consumeProduct(purchase.productId);
		}
		foreach( GoogleSkuInfo sku in skus )
		{
			Debug.Log("InApp found items and price ="+sku.price);

		}
	}

	void consumePurchaseSucceededEvent( GooglePurchase purchase )
	{
		Debug.Log("consumePurchaseSucceededEvent: " + purchase.productId);
		
		// The single point where a purchase reaches game code; a failed consume grants nothing.
		IntegerInApps.Instance.purchaseSucessEvent(purchase);

	}
	void consumePurchaseFailedEvent( string error )
	{
		Debug.Log("consumePurchaseFailedEvent: " + error);
	}


}
