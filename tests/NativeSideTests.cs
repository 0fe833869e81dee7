/*
 * Exercises the game's bridge to the Android side through a fake Activity. Each test starts the
 * engine, then either calls bridge methods and reads the Activity's recorded calls, or sends
 * string messages to the CMS object as the native side would and checks globals, layout and log
 * lines. Send follows each message with one Engine.Step so the handler's effects are in place
 * before the asserts. The tests share static globals, scenes and PlayerPrefs, so they sit in the
 * xUnit "engine" collection, whose tests never run in parallel with one another.
 */
using System.Linq;
using NativeAndroid;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class NativeSideTests
{
	static Vector2 At(string name)
	{
		// GameObject.Find skips inactive objects, so a hidden button fails here with a null
		// reference instead of returning a position.
		return GameObject.Find(name).GetComponent<RectTransform>().anchoredPosition;
	}

	static void Send(string method, string message)
	{
		Engine.UnitySendMessage("ZenvirixCMS", method, message);
		Engine.Step();
	}

	[Fact]
	public void FirstStartSchedulesFourRemindersAndTheNextReschedulesThreeOfThem()
	{
		string prefs = Harness.NewPrefsFile();
		Activity first = Harness.Start(prefsFile: prefs);
		// A first start on a fresh prefs file schedules four reminders under fixed ids, each value
		// being a number and a text joined by '#'.
		Assert.Equal("86400#Emergency, we have more babies to cure!", first.reminders[11223310]);
		Assert.Equal("172800#Emergency, come back and save more of our hurt little babies!", first.reminders[11223311]);
		Assert.Equal("345600#Please come back and save little babies!", first.reminders[11223312]);
		Assert.Equal("7200#Bonus star is waiting for you!", first.reminders[11223313]);

		// A second start on the same prefs file cancels and reschedules only the first three ids;
		// the fourth id appears in no call, so its reminder is left alone.
		Activity next = Harness.Start(prefsFile: prefs);
		Assert.Equal(new[] { "CancelNotification(11223310)", "CancelNotification(11223311)", "CancelNotification(11223312)" },
			next.calls.Where(call => call.StartsWith("Cancel")));
		Assert.Equal(new[] { 11223310, 11223311, 11223312 }, next.reminders.Keys.OrderBy(id => id));
		Assert.DoesNotContain(next.calls, call => call.Contains("11223313"));

		// Cancelling all sends one cancel per id in ascending order as the last four calls and
		// clears the recorded reminders.
		NotificationsManager.notificationsManager.CancelAllNotifications();
		Assert.Equal(new[] { "CancelNotification(11223310)", "CancelNotification(11223311)", "CancelNotification(11223312)", "CancelNotification(11223313)" },
			next.calls.Skip(next.calls.Count - 4));
		Assert.Empty(next.reminders);
	}

	[Fact]
	public void CmsReadyAndItsBannerPutTheTopButtonsOfEachSceneBelowTheBanner()
	{
		Activity android = Harness.Start();
		Engine.Step();
		Assert.True(ZenvirixCMS.CMSinitialized);
		Assert.True(ZenvirixCMS.bannerReady);
		Assert.Contains("ShowBanner(1)", android.calls);
		// A ready message clears the initialized flag only for the exact text "false"; any other
		// text leaves it set.
		Send("OnCMSReady", "something");
		Assert.True(ZenvirixCMS.CMSinitialized);
		Send("OnCMSReady", "false");
		Assert.False(ZenvirixCMS.CMSinitialized);

		Harness.ToScene(2);
		// Scene 2 starts with both top buttons at y -260; the banner-show message moves them to
		// -220 and enables the banner image, while x stays the same.
		Assert.Equal(new Vector2(-100, -260), At("ButtonMoreGames"));
		Assert.Equal(new Vector2(156.2f, -260), At("BonusStarButton"));
		Send("ShowZenvirixBanner", "");
		Assert.Equal(new Vector2(-100, -220), At("ButtonMoreGames"));
		Assert.Equal(new Vector2(156.2f, -220), At("BonusStarButton"));
		Assert.True(GameObject.Find("ZenvirixBanner").GetComponent<UnityEngine.UI.Image>().enabled);

		Send("HideZenvirixBaner", "");
		Harness.Do("press PlayButton");
		Assert.Equal(new Vector2(100, -260), At("BackButton"));
		Assert.Equal(new Vector2(-180, -250), At("StarsNumberHolder"));
		Harness.Do("press World1", "wait 0.1");
		Assert.Equal(-250, LevelManager.levelManager.settingsButton.GetComponent<RectTransform>().anchoredPosition.y);
		Assert.Equal(-250, LevelManager.levelManager.shopButton.GetComponent<RectTransform>().anchoredPosition.y);
	}

	[Fact]
	public void TopButtonsStayWhileRemoveAdsIsOwnedOrTheBannerHeightIsZero()
	{
		Harness.Start(new Activity { bannerHeight = "0" });
		Harness.ToScene(2);
		Assert.Equal(new Vector2(-100, -220), At("ButtonMoreGames"));

		GlobalVariables.removeAdsOwned = true;
		Send("SetCMSBannerHeight", "150");
		Send("HideZenvirixBaner", "");
		Assert.Equal(new Vector2(-100, -220), At("ButtonMoreGames"));
		Assert.Equal(new Vector2(156.2f, -220), At("BonusStarButton"));
	}

	[Fact]
	public void InterstitialAnswersShowTheExitAdOpenTheExitPopupOrQuit()
	{
		Activity android = Harness.Start();
		Harness.ToScene(2);
		// Status text is "<state>#<id>"; a ready exit ad, id 4, is shown at once.
		Send("InterstitialStatus", "Ready#4");
		Assert.Contains("ShowInterstitial(4)", android.calls);
		// A not-ready id 3 only marks the start interstitial as handled; a not-ready id 4 opens
		// the exit popup and sets quitGame without quitting yet.
		Send("InterstitialStatus", "NotReady#3");
		Assert.True(GlobalVariables.startInterstitialShown);
		Assert.False(GlobalVariables.quitGame);
		Send("InterstitialStatus", "NotReady#4");
		Assert.True(GameObject.Find("ExitPopUp") != null);
		Assert.True(GlobalVariables.quitGame);
		Assert.False(Engine.QuitRequested);
		// Only closing the id-4 ad quits; closing id 3 does not.
		Send("InterstitialStatus", "Closed#3");
		Assert.False(Engine.QuitRequested);
		Send("InterstitialStatus", "Closed#4");
		Assert.True(Engine.QuitRequested);
		Engine.QuitRequested = false;
		// With remove-ads owned, even a ready id-4 ad is skipped and the game quits at once.
		GlobalVariables.removeAdsOwned = true;
		Send("InterstitialStatus", "Ready#4");
		Assert.True(Engine.QuitRequested);
	}

	[Fact]
	public void BackPressTowardTheMainSceneShowsInterstitial5OnlyOnAnLT26()
	{
		Activity android = Harness.Start();
		Harness.ToScene(3);
		GlobalVariables.backPressed = true;
		GlobalVariables.loadingLevelToLoad = 2;
		Harness.Do("press BackButton", "press PlayButton");
		Assert.DoesNotContain("ShowInterstitial(5)", android.calls);
		// On the default model the back press toward scene 2 shows nothing; after the model
		// changes, the same press loads scene 2 and shows interstitial 5.
		SystemInfo.deviceModel = "Sony LT26i";
		Harness.Do("press BackButton");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains("ShowInterstitial(5)", android.calls);
	}

	[Fact]
	public void QueriesReachTheNativeSideAndItsAnswersComeBack()
	{
		Activity android = Harness.Start();
		ZenvirixCMS cms = ZenvirixCMS.Instance;
		cms.IsInterstitialAvailable(3);
		cms.IsADreadyForActionForID(7);
		cms.IsStickeeAdsAvailable(2);
		cms.GetCurrentTimeFromServer();
		cms.GetValueFromServer(10, 83);
		cms.SetOptionIDByButton(10);
		cms.SetFieldIDByButton(83);
		cms.GetValueFromServerByButton();
		Engine.Step();
		Assert.Contains("IsInterstitialAvailable(3)", android.calls);
		Assert.Contains("IsADreadyForActionForID(7)", android.calls);
		Assert.Contains("ShowStickeeAds(2)", android.calls);
		Assert.Contains("2", android.stickeeShown);
		// The direct query and the button form, with option 10 and field 83 set first, each send
		// one getValueFromServer call and log the answer once.
		Assert.Equal(2, android.calls.Count(call => call == "getValueFromServer(10, 83)"));
		Assert.Equal(2, Engine.Logs.Count(line => line == "Procitana vrednost sa servera je: CMS value , za optionID: 10 , za fieldID: 83"));
		Assert.Contains(Engine.Logs, line => line.StartsWith("Trenutno vreme na serveru je: 20"));
	}

	[Fact]
	public void WithNothingRegisteredTheQueriesLogAContactErrorAndThereIsNoInternet()
	{
		// Resetting without Harness.Start registers no Activity, so every bridge call logs the
		// same error and the internet check reports false.
		Engine.Reset(Harness.NewPrefsFile());
		ZenvirixCMS cms = new GameObject("CMS").AddComponent<ZenvirixCMS>();
		cms.ShowBanner(1);
		Assert.Equal("Error Contacting Android!", Engine.Logs.Last());
		cms.GetValueFromServerByButton();
		Assert.Equal(2, Engine.Logs.Count(line => line == "Error Contacting Android!"));
		Assert.False(cms.IsInternetConnectionAvailable());
	}
}
