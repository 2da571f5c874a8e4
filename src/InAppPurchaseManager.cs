/*
 * Starts Google Play in-app billing when the scene starts, then five seconds later asks for the
 * inventory of the four SKUs in allSkus. OnEnable and OnDisable add and remove handlers on the
 * plugin's static events, so callbacks reach this component only while it is enabled. A successful
 * query rebuilds the shared prices list in allSkus order and saves it to PlayerPrefs as one
 * semicolon-joined string. Other events are only logged.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using Prime31;

public class InAppPurchaseManager : MonoBehaviour {

	public static string pricesArrayKey = "pricesArrayKey";
	public static string[] allSkus = new string[]{"com.galvenix.gangstercrimeauto.noads", "com.galvenix.gangstercrimeauto.unlockalllevels", "com.galvenix.gangstercrimeauto.unlockallguns", "com.galvenix.gangstercrimeauto.unlockallgunsandlevels" };
	/// <summary>
	/// Static, so it is shared by every instance. Only queryInventorySucceededEvent fills it, with
	/// one entry per allSkus element at the same index.
	/// </summary>
	public static List<string> prices = new List<string>() ;

	// Use this for initialization
	void Start ()
	{
		string[] skus = {"1","2","3"};
		string base64EncodedPublicKey = "your public key from the Android developer portal here";
		base64EncodedPublicKey = "YOUR_BASE64_ENCODED_PUBLIC_KEY";
		GoogleIAB.init (base64EncodedPublicKey);
		// Invoke finds the method by its string name, so renaming initQueryInventory without
		// updating this string stops the query from ever running.
		Invoke ("initQueryInventory", 5);
	}

	void OnEnable()
	{
		GoogleIABManager.billingSupportedEvent += billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent += billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent += queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent += queryInventoryFailedEvent;
		GoogleIABManager.purchaseFailedEvent += purchaseFailedEvent;
		GoogleIABManager.consumePurchaseFailedEvent += consumePurchaseFailedEvent;
	}

	void OnDisable()
	{
		GoogleIABManager.billingSupportedEvent -= billingSupportedEvent;
		GoogleIABManager.billingNotSupportedEvent -= billingNotSupportedEvent;
		GoogleIABManager.queryInventorySucceededEvent -= queryInventorySucceededEvent;
		GoogleIABManager.queryInventoryFailedEvent -= queryInventoryFailedEvent;
		GoogleIABManager.purchaseFailedEvent -= purchaseFailedEvent;
		// Detaching here stops the static events from keeping a reference to a disabled or
		// destroyed component.
		GoogleIABManager.consumePurchaseFailedEvent -= consumePurchaseFailedEvent;
	}

	private void initQueryInventory()
	{
		GoogleIAB.queryInventory (allSkus);
	}
	#region Billing Events

	private void billingSupportedEvent()
	{
		Debug.Log( "Renlatia billingSupportedEvent" );
	}
	
	
	private void billingNotSupportedEvent( string error )
	{
		Debug.Log( "Renlatia billingNotSupportedEvent: " + error );
	}
	
	
	private void purchaseFailedEvent( string error, int response )
	{
		Debug.Log( "purchaseFailedEvent: " + error + ", response: " + response );
	}
	
	
	private void queryInventorySucceededEvent( List<GooglePurchase> purchases, List<GoogleSkuInfo> skus )
	{
		// Clearing first keeps a repeated query from appending a second set of prices.
		prices.Clear();
		foreach (string sku in allSkus)
		{
			GoogleSkuInfo info = skus.Find( s => s.productId == sku );
			// A SKU the store didn't return gets an empty string, which keeps the indexes aligned.
			// For example, if only the second SKU comes back, at "$1.99", the saved string is
			// ";$1.99;;".
			prices.Add( info == null ? "" : info.price );
		}
		string pricesArray = string.Join( ";", prices );
		PlayerPrefs.SetString( pricesArrayKey, pricesArray );
		Debug.Log( "queryInventorySucceededEvent: " + pricesArray );
	}


	private void queryInventoryFailedEvent( string error )
	{
		Debug.Log( "queryInventoryFailedEvent: " + error );
	}


	
	private void consumePurchaseFailedEvent( string error )
	{
		Debug.Log( "consumePurchaseFailedEvent: " + error );
	}
	
	#endregion
}
