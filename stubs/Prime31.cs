// Stand-in for the Prime31 Google Play billing plugin. No Play store runs here: without a catalogue it answers
// as a phone without Play billing. Only a test may set a catalogue (product id to price); it never sells anything.
using System;
using System.Collections.Generic;
using System.Linq;

namespace P31RestKit
{
}

namespace Prime31
{
	public class GooglePurchase
	{
		public string productId;
	}

	public class GoogleSkuInfo
	{
		public string productId;
		public string price;
	}

	public static class GoogleIABManager
	{
		public static Action billingSupportedEvent;
		public static Action<string> billingNotSupportedEvent;
		public static Action<List<GooglePurchase>, List<GoogleSkuInfo>> queryInventorySucceededEvent;
		public static Action<string> queryInventoryFailedEvent;
		public static Action<string, int> purchaseFailedEvent;
		public static Action<string> consumePurchaseFailedEvent;
	}

	public static class GoogleIAB
	{
		public static Dictionary<string, string> catalogue;

		public static void init(string publicKey)
		{
			if (catalogue == null)
				GoogleIABManager.billingNotSupportedEvent?.Invoke("billing is not available on this device");
			else
				GoogleIABManager.billingSupportedEvent?.Invoke();
		}

		public static void queryInventory(string[] skus)
		{
			if (catalogue == null)
				GoogleIABManager.queryInventoryFailedEvent?.Invoke("billing is not available on this device");
			else
				GoogleIABManager.queryInventorySucceededEvent?.Invoke(new List<GooglePurchase>(), catalogue.Where(product => skus.Contains(product.Key)).Select(product => new GoogleSkuInfo { productId = product.Key, price = product.Value }).ToList());
		}
	}
}
