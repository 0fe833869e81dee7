// Stand-in for the game's native Android side: the activity that the scripts reach as
// com.unity3d.player.UnityPlayer.currentActivity. It keeps the state a device would (reminders,
// banner, sticky ads, analytics log), answers through UnitySendMessage at the next frame, and its
// settings (ads, online, banner height, server values) are changed by the player and the tests.
// Billing always answers unpaid.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace NativeAndroid
{
	public class Activity
	{
		public bool adsAvailable = true;
		public bool online = true;
		public bool echo;
		public string bannerHeight = "150";
		public Dictionary<string, string> serverValues = new Dictionary<string, string> { { "10#83", "CMS value" } };

		public readonly List<string> calls = new List<string>();
		public readonly List<string> analytics = new List<string>();
		public readonly Dictionary<int, string> reminders = new Dictionary<int, string>();
		public readonly HashSet<string> stickeeShown = new HashSet<string>();
		public readonly List<string> interstitialsShown = new List<string>();
		public bool bannerShown;

		// Becomes currentActivity; the CMS then reports itself ready, and the banner while ads are available.
		public void Register()
		{
			AndroidJavaClass.Register("com.unity3d.player.UnityPlayer", "currentActivity", this);
			Send("ZenvirixCMS", "OnCMSReady", "true");
			if (adsAvailable)
				Send("ZenvirixCMS", "BannerStatus", "Ready");
		}

		protected void Send(string objectName, string method, string message)
		{
			Engine.UnitySendMessage(objectName, method, message);
		}

		void Note(string call)
		{
			calls.Add(call);
			if (echo)
				Console.WriteLine("[android] " + call);
		}

		string Ready(string id)
		{
			return (adsAvailable ? "Ready#" : "NotReady#") + id;
		}

		public void SendNotification(string delay, string message, int id)
		{
			Note("SendNotification(" + delay + ", " + message + ", " + id + ")");
			reminders[id] = delay + "#" + message;
		}

		public void CancelNotification(int id)
		{
			Note("CancelNotification(" + id + ")");
			reminders.Remove(id);
		}

		public void FlurryEvent(string data)
		{
			Note("FlurryEvent(" + data + ")");
			analytics.Add(data);
		}

		public void IsBannerAvailable(string id)
		{
			Note("IsBannerAvailable(" + id + ")");
			Send("ZenvirixCMS", "BannerStatus", adsAvailable ? "Ready" : "NotReady");
		}

		public void ShowBanner(string id)
		{
			Note("ShowBanner(" + id + ")");
			if (!adsAvailable)
				return;
			bannerShown = true;
			Send("ZenvirixCMS", "SetCMSBannerHeight", bannerHeight);
			Send("ZenvirixCMS", "HideZenvirixBaner", "");
		}

		public void HideBanner()
		{
			Note("HideBanner()");
			bannerShown = false;
		}

		public void IsInterstitialAvailable(string id)
		{
			Note("IsInterstitialAvailable(" + id + ")");
			Send("ZenvirixCMS", "InterstitialStatus", Ready(id));
		}

		public void ShowInterstitial(string id)
		{
			Note("ShowInterstitial(" + id + ")");
			Interstitial(id);
		}

		public void ShowStartInterstitial(string id)
		{
			Note("ShowStartInterstitial(" + id + ")");
			Interstitial(id);
		}

		void Interstitial(string id)
		{
			if (!adsAvailable)
				return;
			interstitialsShown.Add(id);
			Send("ZenvirixCMS", "InterstitialShown", "");
		}

		public void IsVideoRewardAvailable(string id)
		{
			Note("IsVideoRewardAvailable(" + id + ")");
			Send("ZenvirixCMS", "VideoRewardStatus", Ready(id));
		}

		public void ShowVideoReward(string id)
		{
			Note("ShowVideoReward(" + id + ")");
			Send("ZenvirixCMS", "VideoRewardStatus", "Started#" + id);
			Send("ZenvirixCMS", "VideoRewardStatus", "Ended#" + id);
			Send("ZenvirixCMS", "VideoRewardStatus", "Reward#" + id);
		}

		public void IsStickeeAdsAvailable(string id)
		{
			Note("IsStickeeAdsAvailable(" + id + ")");
			Send("ZenvirixCMS", "StickeeStatus", Ready(id));
		}

		public void ShowStickeeAds(string id)
		{
			Note("ShowStickeeAds(" + id + ")");
			stickeeShown.Add(id);
		}

		public void HideStickeeAds(string id)
		{
			Note("HideStickeeAds(" + id + ")");
			stickeeShown.Remove(id);
		}

		public void IsADreadyForActionForID(string id)
		{
			Note("IsADreadyForActionForID(" + id + ")");
			Send("ZenvirixCMS", "ADstatus", Ready(id));
		}

		public void GetCurrentTimeFromServer()
		{
			Note("GetCurrentTimeFromServer()");
			Send("ZenvirixCMS", "CurrentTime", DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss"));
		}

		public void getValueFromServer(string option, string field)
		{
			Note("getValueFromServer(" + option + ", " + field + ")");
			string value;
			serverValues.TryGetValue(option + "#" + field, out value);
			Send("ZenvirixCMS", "ReturnedValueFromServer", value + "#" + option + "#" + field);
		}

		public bool isInternetAvailable()
		{
			Note("isInternetAvailable()");
			return online;
		}

		// The billing service is not here: a purchase is never paid.
		public virtual void BuyInApp(string sku)
		{
			Note("BuyInApp(" + sku + ")");
			Send("ZenvirixAndroidInApps", "InAppBought", sku + "#1");
		}
	}
}
