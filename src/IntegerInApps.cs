/*
 * Holds the billing key and product IDs set in the inspector and exposes an instance found lazily.
 * It receives consumed purchases from IntegerInAppManager and matches each one by product ID
 * against allSkus positions 0 to 5.
 */
using UnityEngine;

public class IntegerInApps : MonoBehaviour
{
		public string[] allSkus;

		public string key;
		private static IntegerInApps _instance;

		/// <summary>
		/// Found with FindObjectOfType on first access and cached.
		/// </summary>
		public static IntegerInApps Instance {
				get {
						if (_instance == null) {
								_instance = FindObjectOfType<IntegerInApps> ();
						}
			
						return _instance;
				}
		}

		// Use this for initialization
		void Start ()
		{
	
		}

		public void purchaseSucessEvent (GooglePurchase purchase)
		{
				Debug.Log ("Purchased successfully");
		// Checks run in order, so an ID matching none of the earlier entries reads indices up to
		// 5. allSkus therefore needs at least six entries.
		if (purchase.productId == allSkus [0]) {
						
				} else if (purchase.productId == allSkus [1]) {
						
				} else if (purchase.productId == allSkus [2]) {
						
				} else if (purchase.productId == allSkus [3]) {
						
				} else if (purchase.productId == allSkus [4]) {
						
				} else if (purchase.productId == allSkus [5]) {
						
				}
		}
}
