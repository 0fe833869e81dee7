using System;
using System.IO;
using NativeAndroid;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

[CollectionDefinition("engine")]
public class EngineCollection
{
}

// Starts the game as the player does, in a fresh process's state with a fresh preferences file.
public static class Harness
{
	public static Activity Start(Activity activity = null, string prefsFile = null)
	{
		GlobalVariables.removeAdsOwned = false;
		GlobalVariables.hospital2Owned = false;
		GlobalVariables.hospital23Owned = false;
		GlobalVariables.allInappsOwned = false;
		GlobalVariables.startInterstitialShown = false;
		GlobalVariables.quitGame = false;
		ZenvirixCMS.bannerReady = false;
		ZenvirixCMS.bannerVisible = false;
		ZenvirixCMS.CMSinitialized = false;
		return Boot.Start(activity, prefsFile ?? NewPrefsFile());
	}

	public static string NewPrefsFile()
	{
		return Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	}

	public static void Do(params string[] commands)
	{
		foreach (string command in commands)
			Commands.Run(command);
	}

	// Plays from the splash to scene n (2, 3 or 4; hospital 1 for 4).
	public static void ToScene(int n)
	{
		Do("wait 6.1", "press PlayButton");
		if (n > 2)
			Do("press PlayButton");
		if (n > 3)
			Do("press World1");
		Do("wait 0.1");
	}
}

// A billing service of the tests alone: it answers every purchase as paid.
public class PaidActivity : Activity
{
	public override void BuyInApp(string sku)
	{
		Send("ZenvirixAndroidInApps", "InAppBought", sku + "#0");
	}
}
