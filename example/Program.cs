// Plays the engine's part: builds the scene, runs its frames, presses Back and reports one rewarded video.
using System;
using System.IO;
using UnityEngine;

Host.Create<GameConfigs2018>();
Host.Create<Leveldata>();
CallBAcksVideoInapps callBacks = Host.Create<CallBAcksVideoInapps>();
Host.Create<WatchVideoPop>();
Host.Create<YouAreDeadPage>();
ExitNewUI exit = Host.Create<ExitNewUI>();
exit.needExitWebView = false;
Host.Create<FeedBackPopup>();
Host.Create<InAppPurchaseManager>();

// The config server's part: two exit images, then the game loads them.
string image = new Uri(Path.Combine(AppContext.BaseDirectory, "blank.png")).AbsoluteUri;
GameConfigs2018.finalDataDictionary["exitimages"] = "Game one^" + image + "^https://example.com/one|Game two^" + image + "^https://example.com/two";
exit.loadAllExitImages();

Host.Run(6.5f);
Host.Press(KeyCode.Escape);
Host.Run(0.1f);
callBacks.VideoWatchedCallBacks();

Console.WriteLine("Exit popup open: " + exit.portrateImg.gameObject.activeInHierarchy + ", images: " + (exit.img1.sprite && exit.img2.sprite));
Console.WriteLine("Coins: " + PlayerPrefs.GetInt("coins") + ", watch video popup shown: " + WatchVideoPop.Instance.gameObject.activeInHierarchy);
Console.WriteLine("Store prices: " + InAppPurchaseManager.prices.Count);
