/*
 * Drives the game's scripts through the stub engine and checks saved preferences, popup visibility
 * and console output. The constructor wipes the scene, preferences and static game state before
 * each test, then captures console output and creates the config, level data and callbacks
 * objects. Start, Update, Invoke and coroutines run only when a test calls Host.Run or the Back
 * helper.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using Prime31;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class GameTests
{
	StringWriter console = new StringWriter();
	CallBAcksVideoInapps callBacks;

	/// <summary>
	/// Reset comes first so the new objects are the only ones in the scene. The catalogue, prices
	/// and reward settings are static, belong to no object and must be cleared by hand.
	/// </summary>
	public GameTests()
	{
		Host.Reset();
		GoogleIAB.catalogue = null;
		InAppPurchaseManager.prices.Clear();
		GameConfigs2018.isLandScapeGame = false;
		GameConfigs2018.currentRewardDetrails = GTARewardType.videoRewardCoins;
		Console.SetOut(console);
		Host.Create<GameConfigs2018>();
		Host.Create<Leveldata>();
		callBacks = Host.Create<CallBAcksVideoInapps>();
	}

	static bool Shown(Component component) => component.gameObject.activeInHierarchy;

	[Fact]
	public void RewardedVideoPaysEachReward()
	{
		WatchVideoPop pop = Host.Create<WatchVideoPop>();
		YouAreDeadPage dead = Host.Create<YouAreDeadPage>();
		// Closing the popup first lets the test see the first reward reopen it.
		pop.CloseMe();
		callBacks.VideoWatchedCallBacks();
		Assert.Contains("Coins added... 100", console.ToString());
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
		Assert.True(Shown(pop));
		GameConfigs2018.currentRewardDetrails = GTARewardType.videoRewardCoinsDouble;
		callBacks.VideoWatchedCallBacks();
		callBacks.VideoWatchedCallBacks(false);
		// The expected 300 is the earlier 100 plus the 200 logged, and the popup must end hidden
		// after the call with false.
		Assert.Contains("Coins added... 200", console.ToString());
		Assert.Equal(300, PlayerPrefs.GetInt("coins"));
		Assert.False(Shown(pop));
		GameConfigs2018.currentRewardDetrails = GTARewardType.fullhealthresume;
		callBacks.VideoWatchedCallBacks();
		Assert.False(Shown(dead));
	}

	// No ads, levels, level 19, guns, the last gun, free resumes
	string Buy(int index, bool fromPromo = false)
	{
		// Clearing all preferences makes each result show one purchase alone, and it also wipes
		// any button lock set by an earlier Buy. For example, Buy(1) should give
		// "true,true,1,,0,": no ads, levels unlocked, level 19 at 1, no guns, sniper 0 and no free
		// resumes.
		PlayerPrefs.DeleteAll();
		GameConfigs2018.fromPromo = fromPromo;
		callBacks.InappSuccessCallBacks(new GooglePurchase { productId = index < 0 ? GameConfigs2018.discountID : GameConfigs2018.mee.inappIds_All[index] });
		Assert.False(GameConfigs2018.fromPromo);
		return string.Join(",", PlayerPrefs.GetString(GameConfigs2018.NoAdsDone), PlayerPrefs.GetString("levelUnlocked"), PlayerPrefs.GetInt("levelsUnlocked19"),
			PlayerPrefs.GetString("weaponsunlocked"), PlayerPrefs.GetInt("sniperUnlocked"), PlayerPrefs.GetString("freeResumesPurchased"));
	}

	[Fact]
	public void PurchaseGrantsItsProductAndLocksItsButton()
	{
		InappButtonLocker locker = Host.Create<InappButtonLocker>();
		locker.productId = GameConfigs2018.discountID;
		// One frame runs the locker's Start while its flag is unset, so the button starts enabled.
		Host.Run(0.1f);
		Assert.Equal("true,,0,,0,", Buy(0));
		Assert.Equal("true,true,1,,0,", Buy(1));
		Assert.Equal("true,,0,true,1,", Buy(2));
		Assert.Equal("true,,0,true,1,", Buy(5));
		Assert.Equal("true,true,1,true,1,", Buy(3));
		Assert.Equal(",,0,,0,true", Buy(4, true));
		Assert.True(locker.button.interactable);
		Assert.Equal("true,true,1,true,1,", Buy(-1));
		Assert.False(locker.button.interactable);
		// A locker created after the purchase must read the saved flag in its own Start, because
		// lockMyButton only reran the lockers that existed then.
		InappButtonLocker later = Host.Create<InappButtonLocker>();
		later.productId = GameConfigs2018.discountID;
		Host.Run(0.1f);
		Assert.False(later.button.interactable);
	}

	[Fact]
	public void DoubledCoinsAddTwiceTheLevelReward()
	{
		// Levelrewards is 50, so twice it is 100; the 80 passed in is expected not to change the
		// sum.
		CallBAcksVideoInapps.afterDoubledMyCoins(80);
		Assert.Equal(100, PlayerPrefs.GetInt("coins"));
	}

	[Fact]
	public void SdkNoticesAreLogged()
	{
		GameConfigs2018.currentPageType = "shop";
		callBacks.showRotationAds_Start();
		callBacks.showRotationAds_End();
		callBacks.onPlayfabLoggedIn("player7");
		Assert.Contains("showRotationAds_Start=shop\nshowRotationAds_End = shop\nplayfabID=player7", console.ToString());
	}

	static T Field<T>(ExitNewUI exit, string name) => (T)typeof(ExitNewUI).GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(exit);

	ExitNewUI ExitWithImages(params string[] links)
	{
		ExitNewUI exit = Host.Create<ExitNewUI>();
		foreach (string link in links)
			exit.allExitImagesAndlinks.Add(new exitImageDetails(new Sprite(), link));
		Host.Run(0.1f);
		return exit;
	}

	static void Back()
	{
		Host.Press(KeyCode.Escape);
		// Keys are cleared after the frame's Update pass, so one press is seen by exactly one
		// Update pass.
		Host.Run(0.1f);
	}

	[Fact]
	public void ExitPopupTogglesOnBackAndOpensItsLinks()
	{
		ExitNewUI exit = ExitWithImages("https://one.example", "ab", "https://three.example");
		Sprite first = exit.allExitImagesAndlinks[0].myImg, second = exit.allExitImagesAndlinks[1].myImg;
		Assert.False(exit.landscape);
		Back();
		Assert.False(Shown(exit.portrateImg));
		exit.needExitWebView = false;
		Back();
		Assert.True(Shown(exit.portrateImg));
		Assert.Same(first, exit.img1.sprite);
		Assert.Same(second, exit.img2.sprite);
		exit.OnClickImg2();
		exit.goto1();
		exit.goto2();
		exit.OnYesClick();
		Assert.Contains("OpenURL ab\nlinkto1https://one.example\nApplication.OpenURL https://one.example\nlinkto2ab\nOnYesClick=\nApplication.Quit", console.ToString());
		exit.OnNoClick();
		Assert.False(Shown(exit.portrateImg));
		// After No has closed it, one Back should open the popup and the next should close it
		// again.
		Back();
		Back();
		Assert.False(Shown(exit.portrateImg));
	}

	[Fact]
	public void MoreGamesPopupShowsCloseButtonsInLandscape()
	{
		GameConfigs2018.isLandScapeGame = true;
		ExitNewUI exit = ExitWithImages("https://one.example");
		// False means null or destroyed, through the stub's bool operator. Host.Create had filled
		// this field, so the landscape layout is expected to remove it.
		Assert.False(exit.portrateImg);
		exit.ONorOff(true);
		Assert.Same(exit.allExitImagesAndlinks[0].myImg, exit.img3.sprite);
		Assert.False(Shown(Field<Button>(exit, "btnYL")));
		Assert.True(Shown(Field<Button>(exit, "mgCloseP")));
		Assert.Equal("More games", Field<Text>(exit, "headLineL").text);
	}

	[Fact]
	public void CloudExitImagesLoadEachCompleteSet()
	{
		ExitNewUI exit = ExitWithImages();
		string image = new Uri(Path.Combine(AppContext.BaseDirectory, "blank.png")).AbsoluteUri;
		// Of the three sets, only the first is complete and loadable: the second's file is missing
		// and the third has no link.
		GameConfigs2018.finalDataDictionary["exitimages"] = "one^" + image + "^https://one.example|two^file:///missing.png^https://two.example|three^" + image;
		exit.loadAllExitImages();
		// The value "false" is expected to load nothing, so this second call adds no sets.
		GameConfigs2018.finalDataDictionary["exitimages"] = "false";
		exit.loadAllExitImages();
		Host.Run(0.1f);
		Assert.Equal("https://one.example", Assert.Single(exit.allExitImagesAndlinks).myLink);
		Assert.Contains("Not Loaded..file:///missing.png", console.ToString());
	}

	[Fact]
	public void FeedbackPopupOpensSendsAndCloses()
	{
		FeedBackPopup popup = Host.Create<FeedBackPopup>();
		Assert.False(Shown(popup));
		popup.Open("Rate us", "Tell us");
		Assert.Equal("Rate usTell us", popup.HeadLine.text + popup.Description.text);
		popup.feedBackText.text = "More cars";
		FeedBackPopup.Instance.FeedBackNow();
		Assert.Contains("FeedBack................More cars", console.ToString());
		Assert.False(Shown(popup));
		popup.gameObject.SetActive(true);
		popup.Close();
		Assert.False(Shown(popup));
	}

	[Fact]
	public void BillingFillsThePricesFiveSecondsAfterStart()
	{
		GoogleIAB.catalogue = new Dictionary<string, string>();
		for (int i = 3; i >= 0; i--)
			GoogleIAB.catalogue[InAppPurchaseManager.allSkus[i]] = "$" + i;
		Host.Create<InAppPurchaseManager>();
		// At 4.5 s the prices must still be empty and by 5.5 s filled, so the inventory query
		// falls between.
		Host.Run(4.5f);
		Assert.Contains("Renlatia billingSupportedEvent", console.ToString());
		Assert.Empty(InAppPurchaseManager.prices);
		Host.Run(1);
		Assert.Equal(new[] { "$0", "$1", "$2", "$3" }, InAppPurchaseManager.prices);
		Assert.Equal("$0;$1;$2;$3", PlayerPrefs.GetString(InAppPurchaseManager.pricesArrayKey));
	}

	[Fact]
	public void BillingWithoutPlayStoreLogsTheFailure()
	{
		// The constructor left the catalogue null, so the stub reports billing as unsupported and
		// fails the query.
		Host.Create<InAppPurchaseManager>();
		Host.Run(6);
		Assert.Contains("queryInventoryFailedEvent: billing is not available", console.ToString());
		Assert.Empty(InAppPurchaseManager.prices);
	}
}
