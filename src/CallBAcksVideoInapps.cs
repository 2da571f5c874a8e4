/*
 * Turns reward-video results and completed store purchases into game rewards. Both entry points
 * branch on a shared value: the reward type stored in GameConfigs2018 for videos, and the
 * purchased product id for purchases. Each branch writes coins or PlayerPrefs unlock flags and
 * then updates the matching popup. A purchase also locks its store button, and most unlock
 * purchases set the no-ads flag as well.
 */
using UnityEngine;
using setGradeKeys;
using P31RestKit;
using My_FTUE;

public class CallBAcksVideoInapps : MonoBehaviour
{
	/// <summary>
	/// Positions in inappIds_All that both grant the weapons unlock; index 2 and index 5 share one
	/// branch.
	/// </summary>
	public static int UpgradeInapp_backInapp_Index=5;
	public static int UpgradeInapp_Original_Index=2;
	public void VideoWatchedCallBacks(bool watchedFully=true)
	{
		// A skipped or partial video returns before any reward is granted.
		if(!watchedFully)
			return;
		
		if (GameConfigs2018.currentRewardDetrails == GTARewardType.videoRewardCoins) {
			AddCoinsCallBack (GameConfigs2018.mee.videoRewardCoinsToAdd);
			// After single coins the watch-video popup is shown again, while the doubled reward
			// below closes it instead.
			if(WatchVideoPop.Instance)
			{
				Debug.Log("---- watch video enable");
				WatchVideoPop.Instance.gameObject.SetActive(true);
			}
		} else if(GameConfigs2018.currentRewardDetrails == GTARewardType.videoRewardCoinsDouble)
		{
			AddCoinsCallBack(GameConfigs2018.mee.videoRewardCoinsToAdd*2);
			if(WatchVideoPop.Instance)
			{
				WatchVideoPop.Instance.CloseMe();
			}
		}
		else if((GameConfigs2018.currentRewardDetrails == GTARewardType.unlockWeapon)
		        || (GameConfigs2018.currentRewardDetrails == GTARewardType.unlockmissions))
		{
		}
		else if(GameConfigs2018.currentRewardDetrails == GTARewardType.fullhealthresume)
		{
			YouAreDeadPage.Instance.ContinueMission();
		}
	}
	
	public void InappSuccessCallBacks(Prime31.GooglePurchase purchase)
	{		
		// The button is locked first, so it is locked even when no branch below matches the
		// product id.
		InappButtonLocker.lockMyButton (purchase.productId);
		
		bool refreshShop = false;
		
		if (purchase.productId == GameConfigs2018.mee.inappIds_All[0])
		{ 
			Debug.Log("Removed Ads.done.");
			
			PlayerPrefs.SetString(GameConfigs2018.NoAdsDone,"true");
		}
		else
			if (purchase.productId ==  GameConfigs2018.mee.inappIds_All[1])
		{		
			// Writes levelsUnlocked0 to levelsUnlocked19, which is twenty flags.
			for(int i=0;i<20;i++)
			{
				PlayerPrefs.SetInt("levelsUnlocked"+i, 1);
			}
			
			PlayerPrefs.SetString("levelUnlocked","true");
			
			refreshShop = true;
		}
		else
			if (purchase.productId ==  GameConfigs2018.mee.inappIds_All[UpgradeInapp_Original_Index] || purchase.productId ==  GameConfigs2018.mee.inappIds_All[UpgradeInapp_backInapp_Index])
		{		
			
			// Every key in StoreManager.weaponsUnlockSystem is set to 1, plus one overall
			// weaponsunlocked flag.
			for(int i=0;i<StoreManager.weaponsUnlockSystem.Length;i++)
			{
				PlayerPrefs.SetInt(StoreManager.weaponsUnlockSystem[i], 1);
			}
			PlayerPrefs.SetString("weaponsunlocked","true");
			refreshShop = true;
		}
		else
			if (purchase.productId == GameConfigs2018.mee.inappIds_All[3])
		{
			for(int i=0;i<20;i++)
			{
				PlayerPrefs.SetInt("levelsUnlocked"+i, 1);
			}
			for(int i=0;i<StoreManager.weaponsUnlockSystem.Length;i++)
			{
				PlayerPrefs.SetInt(StoreManager.weaponsUnlockSystem[i], 1);
			}
			PlayerPrefs.SetString("levelUnlocked","true");
			PlayerPrefs.SetString("weaponsunlocked","true");
			refreshShop = true;
		}
		else
		if (purchase.productId == GameConfigs2018.mee.inappIds_All[4])
		{
			
			Debug.Log("Unlock your product here");
			PlayerPrefs.SetString("freeResumesPurchased","true");
			refreshShop= true;
		}else if (purchase.productId == GameConfigs2018.discountID)
		{
			
			for(int i=0;i<20;i++)
			{
				PlayerPrefs.SetInt("levelsUnlocked"+i, 1);
			}
			for(int i=0;i<StoreManager.weaponsUnlockSystem.Length;i++)
			{
				PlayerPrefs.SetInt(StoreManager.weaponsUnlockSystem[i], 1);
			}
			PlayerPrefs.SetString("levelUnlocked","true");
			PlayerPrefs.SetString("weaponsunlocked","true");
			refreshShop = true;
		}
		
		// Any purchase that set refreshShop also removes ads, unless fromPromo was set. The no-ads
		// product sets that flag directly above.
		if(refreshShop && !GameConfigs2018.fromPromo)
		{
			PlayerPrefs.SetString(GameConfigs2018.NoAdsDone,"true");
		}
		
		// Reset after every purchase, so fromPromo only affects the one purchase that follows it.
		GameConfigs2018.fromPromo = false;
		
		
	}
	public void showRotationAds_Start()
	{
		Debug.Log ("showRotationAds_Start=" + GameConfigs2018.currentPageType);
	}
	public void showRotationAds_End()
	{
		Debug.Log ("showRotationAds_End = " + GameConfigs2018.currentPageType);
    }
	
    public void AddCoinsCallBack(int addedcoins)
    {
        // The toast appears only for a positive amount, but StoreManager.AddCoins is called either
        // way.
        if (addedcoins > 0)
	        Btm_Utils2018.jarToast("Coins added... " + addedcoins, false, false);
		
		StoreManager.AddCoins(addedcoins);
	}

    public void onPlayfabLoggedIn(string playFabID)
    {
        Debug.Log("playfabID=" + playFabID);
    }

    public static void afterDoubledMyCoins(int coinsDoubled)
    {
        Debug.Log("Coins Doubled..!"+coinsDoubled);

		// Adds twice the current level's reward rather than the logged argument.
		StoreManager.AddCoins(Leveldata.mee.Levelrewards*2);

    }
}
