/*
 * Holds game-wide settings and the one instance that Awake stores in mee. Other scripts read its
 * static fields and the cloud config dictionary. They also read the in-app product ids.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameConfigs2018 : MonoBehaviour
{
	public static GameConfigs2018 mee;
	public static GTARewardType currentRewardDetrails;
	public static string NoAdsDone = "NoAdsDone";
	public static string discountID = "discountoffer";
	public static bool fromPromo;
	public static string currentPageType = "";
	public static bool isLandScapeGame;
	// "exitimages" holds sets of name^image URL^link, the sets parted by |
	public static Dictionary<string, string> finalDataDictionary = new Dictionary<string, string>() { { "exitimages", "false" } };
	public static string[] SetsSeps = { "|" };
	public static string[] Seps = { "^" };

	public int videoRewardCoinsToAdd = 100;
	/// <summary>
	/// Built from InAppPurchaseManager.allSkus, which must hold at least four entries. Entries 4
	/// and 5 are extra ids that are not taken from that list.
	/// </summary>
	public string[] inappIds_All = { InAppPurchaseManager.allSkus[0], InAppPurchaseManager.allSkus[1], InAppPurchaseManager.allSkus[2], InAppPurchaseManager.allSkus[3], "freeresumes", "upgradeguns" };

	void Awake()
	{
		mee = this;
	}

	public static void openURL(string url)
	{
		Application.OpenURL(url);
	}
}
