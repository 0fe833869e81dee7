/*
 * Bridges the game and a native Android activity in both directions. Outgoing requests (showing or
 * hiding banners, interstitials, rewarded videos and sticky ads, availability queries, server
 * values and analytics events) call a method on the current UnityPlayer activity by its exact Java
 * name, pass IDs as strings and catch every exception. Incoming replies arrive as string messages,
 * mostly "status#id", on the callback methods of the one persistent ZenvirixCMS object. Those
 * callbacks branch on the status and the ID to show ads, quit the app, open popups and adjust
 * patientsDone. Banner state lives in static flags and in bannerHeight, which together decide
 * where the top buttons of scenes 2, 3 and 4 are placed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;

// ID-jevi koji se koriste: 
//						
// Reward Video:	6	
// Start Interstitial: 3
// Exit Interstitial: 4

public class ZenvirixCMS : MonoBehaviour
{
		// optionID of the CMS asset we would like to get when the button is tapped on
		string optionID;
		// fieldID of strings.xml file that contains different languages values from the CMS
		// [KROZ STRINGS.XML SE CITAJU XML STRINGOVI]
		string fieldID;

		// so we can access instance of ZenvirixCMS MonoBehaviour from other scripts
		private static ZenvirixCMS instance;

		/// <summary>
		/// Looks the object up with FindObjectOfType on first access and caches it. In Unity a
		/// destroyed object compares equal to null, so a later access searches again. When no
		/// ZenvirixCMS exists this returns null, and every Instance.X call then throws.
		/// </summary>
		public static ZenvirixCMS Instance {
				get {
						if (instance == null) {
								instance = FindObjectOfType (typeof(ZenvirixCMS)) as ZenvirixCMS;
						}
						return instance;
				}
		}

		// global handler to see if the banner is available
		public static bool bannerReady;			
		/// <summary>
		/// HideZenvirixBaner sets this to true and ShowZenvirixBanner sets it to false.
		/// SetTopButtonsAccordingToSceneCMS only moves buttons while it is true.
		/// </summary>
		public static bool bannerVisible;

		// banner height on CMS
		public string bannerHeight;

		// global handler to see if the video reward is available
		public static bool rewardVideoReadyToPlay;

		// video reward message
		public string videoRewardedMessage;

		// Analytics variables
		private static Dictionary<string, int> regiduser;
		private static Dictionary<string, int> username	;
		private static Dictionary<string, int> useremail;
		private static Dictionary<string, int> userfbid;
		private static Dictionary<string, int> userlevel;
		private static Dictionary<string, int> usermoney;
		private static Dictionary<string, int> userprem;
		private static Dictionary<string, int> userinap;
		private static Dictionary<string, int> useretime;
		private static Dictionary<string, int> usercord;

		/// <summary>
		/// Only OnCMSReady writes this: true on "true", false on "false", and unchanged on any
		/// other message.
		/// </summary>
		public static bool CMSinitialized = false;
	
		/**
		 * AWAKE
		 *    sets the default bannerHeight and keeps this object across scenes
		 */
		void Awake ()
		{
				// "0" means no height is known yet, so SetTopButtonsAccordingToSceneCMS skips
				// every scene until SetCMSBannerHeight stores a real value.
				bannerHeight = "0";
				// Renaming to the type name gives the object a fixed name. Messages addressed to
				// it by name, as the native callbacks are, then find it whatever it was called in
				// the scene.
				this.gameObject.name = this.GetType ().Name;
				// Keeping the object across scene loads lets OnLevelWasLoaded run after each load.
				// It also keeps a single receiver for all the callbacks.
				DontDestroyOnLoad (this.gameObject);
		}

		void Start ()
		{
			
		}
	
		/**
		 * Flurry Event
		 */
		public void FlurryEvent (string eventName, string key, string parameter)
		{
				// Joins the three parts with '#', so FlurryEvent("VideoWatched", "Video", "1")
				// sends "VideoWatched#Video#1". A '#' inside any part could not be told apart from
				// the separators. Unlike the other native calls, a failure here is swallowed
				// without a log.
				try {
						// Every native call follows this pattern: get UnityPlayer's static
						// currentActivity and call a method on it by its exact Java name. The
						// using blocks dispose both handles, so each call does the lookup afresh.
						// When the Java side cannot be reached, the exception falls into the
						// catch.
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										androidJOb.Call ("FlurryEvent", eventName + "#" + key + "#" + parameter);
								}
						}
				} catch {
				}
		}
	    
		/** 
		 * CALLBACK function when CMS gets initialized
		 */
		void OnCMSReady (string msg)
		{
				switch (msg) {
				case "true":
					
						Debug.Log ("CMS je inicijalizovan :)");
						CMSinitialized = true;


						break;
				case "false":
					
						Debug.Log ("Doslo je do greske, CMS jos uvek nije inicijalizovan!");
						CMSinitialized = false;
						break;
				default:
						Debug.Log ("GRESKA. Lose prosledjena poruka f-ji OnCMSReady");
						break;
				}
		}
	
		/**
		 * CALLBACK function, called from the native Android plugin
		 */
		void ShowMessage (string msg)
		{
				Debug.Log ("showMessage " + msg);
		}

		/**
		 * CALLBACK function, called from the native Android plugin
		 * with optionValue + "#" + optionID + "#" + field_ID
		 */
		void ReturnedValueFromServer (string msg)
		{
				// Expects "value#optionID#fieldID". Fewer than two '#' makes the indexing throw. A
				// '#' inside the value shifts the parts: "a#b#10#83" gives option "b" and lands in
				// the default branch.
				string[] msgSplitted = msg.Split ('#');
				string txt = msgSplitted [0];
				string option_ID = msgSplitted [1];
				string field_ID = msgSplitted [2];
				// Only option 10 with field 83 is recognised, and its value is only logged, never
				// stored.
				switch (option_ID) {
				case "10":
						switch (field_ID) {
				
						case "83":
							
								Debug.Log ("Procitana vrednost sa servera je: " + txt + " , za optionID: " + option_ID + " , za fieldID: " + field_ID);
								break;

						default:
								Debug.Log ("GRESKA. Lose prosledjena field_ID f-ji ReturnedValueFromServer iz Native dela");
								break;
						}
						break;
				default:
						Debug.Log ("GRESKA. Lose prosledjena option_ID f-ji ReturnedValueFromServer iz Native dela");
						break;
				}
		}

		/** 
		 * CALLBACK function 
		 * When BANNER is available or not
		 */
		void BannerStatus (string message)
		{
				// Only "Ready" changes state: it sets bannerReady and at once asks the native side
				// to show banner 1. "NotReady" leaves bannerReady as it was, so once true it stays
				// true in this code.
				switch (message) {
				case "Ready":
						Debug.Log ("BANNER READY");
						bannerReady = true;
						ShowBanner (1); // Banner is always Enabled by default
						break;
				case "NotReady":
						Debug.Log ("BANNER UNAVAILABLE");
						break;
				case "BannerShown": // No need so far
						break;
				default:
						Debug.Log ("GRESKA. Lose prosledjena poruka f-ji BannerStatus");
						break;
				}
		}
	
		/**
		 * Calls from the Native Android to set this.bannerHeight;
		 */
		public void SetCMSBannerHeight (string msg)
		{	
				// Kept as the raw string. SetTopButtonsAccordingToSceneCMS compares it with "0"
				// and then float.Parses it, so a non-numeric value throws there, not here.
				bannerHeight = msg;
		}

		//
		// !!!
		// SINGLE GAME BANNERS
		//
		void HideZenvirixBaner ()
		{
				// The flag is set before the lookup, so it becomes true even when no
				// "ZenvirixBanner" object exists. In that case the buttons are not moved now, but
				// they are on the next scene load through OnLevelWasLoaded.
				bannerVisible = true; // so we know that the banner was visible for a while
				
				if (GameObject.Find ("ZenvirixBanner") != null) {
						GameObject.Find ("ZenvirixBanner").GetComponent<ZenvirixBanner> ().HideZenvirixBanner ();		
						SetTopButtonsAccordingToSceneCMS ();
				}
		}
	
		void ShowZenvirixBanner ()
		{
				// PlayerPrefs.GetString returns an empty string for a missing key, so the banner
				// is shown unless "NemaReklama" has been stored as "tacno".
				if (PlayerPrefs.GetString ("NemaReklama") != "tacno") {
		
						bannerVisible = false; // so we know that the CMS banner is not visible			
		
						// The native banner is hidden first and bannerVisible is cleared. The
						// button reset below and any later SetTopButtonsAccordingToSceneCMS call
						// then leave the buttons in their fixed places.
						Instance.HideBanner ();	
		
						if (GameObject.Find ("ZenvirixBanner") != null) {
								GameObject.Find ("ZenvirixBanner").GetComponent<ZenvirixBanner> ().ShowZenvirixBanner ();
								SetTopButtonsAccordingToSceneNOTCMS (); // we must do this, to revert things back to normal from which they were changed by CMS banner
						}
				}
		}
	
		/// <summary>
		/// Pushes each scene's top buttons down below the native banner. Nothing happens unless
		/// bannerVisible is true, remove-ads is not owned and bannerHeight is not "0". Scene
		/// indices 2, 3 and 4 each have their own buttons. A button missing from the scene makes
		/// GameObject.Find return null, and the call throws.
		/// </summary>
		void SetTopButtonsAccordingToSceneCMS ()
		{	
				//
				// If NO ADS not bought
				//
				if (bannerVisible && !GlobalVariables.removeAdsOwned) {
			
						// Each button is moved in two steps. First its world position is rebuilt
						// from screen space: it keeps its screen x, takes Screen.height minus
						// bannerHeight as screen y (the banner's lower edge in pixels) and sits at
						// depth 10 from the camera. Then its anchored y is lowered by a further
						// 110. With a 1920-pixel screen and bannerHeight "150", the button goes to
						// screen y 1770 and then 110 units lower. Because y is rebuilt each time,
						// repeated calls do not stack the 110 shift.
						if (Application.loadedLevel == (int)levels.HospitalSelect && (bannerHeight != "0")) {
								GameObject btnMoreGames = GameObject.Find ("ButtonMoreGames");
				
								//
								// Start scene is 2 in the Build settings
								//				
								btnMoreGames.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Camera.main.WorldToScreenPoint (btnMoreGames.transform.position).x, Screen.height - float.Parse (bannerHeight), 10)); 

								btnMoreGames.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (btnMoreGames.GetComponent<RectTransform> ().anchoredPosition.x, btnMoreGames.GetComponent<RectTransform> ().anchoredPosition.y - 110);
				
								// BonusStarButton keeps a fixed x of 156.2 and takes the already
								// shifted y of ButtonMoreGames, so this line must run after the
								// lines above.
								GameObject.Find ("BonusStarButton").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (156.2f, btnMoreGames.GetComponent<RectTransform> ().anchoredPosition.y);
				
						}
			
						if (Application.loadedLevel == (int)levels.HospitalMenu && (bannerHeight != "0")) {
								GameObject btnBack = GameObject.Find ("BackButton");
				
								btnBack.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Camera.main.WorldToScreenPoint (btnBack.transform.position).x, Screen.height - float.Parse (bannerHeight), 10)); 
				
								btnBack.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (btnBack.GetComponent<RectTransform> ().anchoredPosition.x, btnBack.GetComponent<RectTransform> ().anchoredPosition.y - 110);
				
								GameObject starsHolder = GameObject.Find ("StarsNumberHolder");
				
								// StarsNumberHolder is placed at a fixed x of -180, 10 units above
								// the already shifted BackButton.
								starsHolder.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-180, btnBack.GetComponent<RectTransform> ().anchoredPosition.y + 10);
						}
			
						//
						// Level Selector Scene --> Start Menu (4)
						//
						if (Application.loadedLevel == (int)levels.DoctorMenu && (bannerHeight != "0")) {
								// Scene 4 moves LevelManager's settings and shop buttons the same
								// way but with a 100-unit drop. LevelManager.levelManager must
								// already be set when this runs.
								LevelManager.levelManager.settingsButton.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Camera.main.WorldToScreenPoint (LevelManager.levelManager.settingsButton.transform.position).x, Screen.height - float.Parse (bannerHeight), 10)); 
								LevelManager.levelManager.shopButton.transform.position = Camera.main.ScreenToWorldPoint (new Vector3 (Camera.main.WorldToScreenPoint (LevelManager.levelManager.shopButton.transform.position).x, Screen.height - float.Parse (bannerHeight), 10)); 
				
								LevelManager.levelManager.settingsButton.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (LevelManager.levelManager.settingsButton.GetComponent<RectTransform> ().anchoredPosition.x, LevelManager.levelManager.settingsButton.GetComponent<RectTransform> ().anchoredPosition.y - 100);
								LevelManager.levelManager.shopButton.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (LevelManager.levelManager.shopButton.GetComponent<RectTransform> ().anchoredPosition.x, LevelManager.levelManager.shopButton.GetComponent<RectTransform> ().anchoredPosition.y - 100);
						}
				}
		}
	
		/// <summary>
		/// Undoes the CMS shift by writing fixed anchored positions for the same buttons in scenes
		/// 2, 3 and 4. Unlike the CMS version it ignores bannerVisible and bannerHeight and checks
		/// only remove-ads. It is public, so it can also be called from outside.
		/// </summary>
		public void SetTopButtonsAccordingToSceneNOTCMS ()
		{
				//
				// If NO ADS not bought
				//
				if (!GlobalVariables.removeAdsOwned) {
						if (Application.loadedLevel == (int)levels.HospitalSelect) {
								GameObject.Find ("ButtonMoreGames").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-100, -220); // moved one button from the top
								GameObject.Find ("BonusStarButton").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (156.2f, -220);
						}
			
						if (Application.loadedLevel == (int)levels.HospitalMenu) {
								GameObject.Find ("BackButton").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (100, -230);
								GameObject.Find ("StarsNumberHolder").GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-180, -220);
						}
			
						//
						// Level Selector Scene --> Start Menu (4)
						//
						if (Application.loadedLevel == (int)levels.DoctorMenu) {
								
								LevelManager.levelManager.settingsButton.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (90, -230);
								LevelManager.levelManager.shopButton.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (-90, -230);
						}
				}
		}


		/// <summary>
		/// Unity calls this after each scene load, and because the object persists it runs for
		/// every scene. Button placement is redone first. Then, only on scenes 2 and 3 after a back
		/// press toward level 2 or 3, interstitial 5 is requested on devices whose model string
		/// contains "LT26".
		/// </summary>
		void OnLevelWasLoaded ()
		{

				SetTopButtonsAccordingToSceneCMS ();
				
				if (Application.loadedLevel == (int)levels.HospitalSelect || Application.loadedLevel == (int)levels.HospitalMenu) { 
						if (GlobalVariables.backPressed) {
								// If remove-ads is owned or ZenvirixAndroidInApps.internetOn is
								// false, control falls to the else branch. That branch can still
								// request the interstitial when the "NemaReklama" preference is
								// not "tacno", so the first branch is not the only path to the ad.
								if (!GlobalVariables.removeAdsOwned && ZenvirixAndroidInApps.internetOn && SystemInfo.deviceModel.Contains ("LT26")) {
										if (GlobalVariables.loadingLevelToLoad == (int)levels.HospitalSelect || GlobalVariables.loadingLevelToLoad == (int)levels.HospitalMenu) {
												Instance.ShowInterstitial (5);
										}
								} else {
										if (PlayerPrefs.GetString ("NemaReklama") != "tacno" && SystemInfo.deviceModel.Contains ("LT26")) {
												if (GlobalVariables.loadingLevelToLoad == (int)levels.HospitalSelect || GlobalVariables.loadingLevelToLoad == (int)levels.HospitalMenu) {
														Instance.ShowInterstitial (5);
												}
										}
								}
						}
				}

		}
	
		/**
		 * Returns true/false value based on if the device is connected to the internet
		 */
		public bool IsInternetConnectionAvailable ()
		{
				// Unlike the other native calls, this waits for a bool answer from
				// isInternetAvailable. Any exception, including an unreachable Android activity,
				// is reported as no connection.
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										return androidJOb.Call<bool> ("isInternetAvailable");
								}
						}
				} catch {
						return false;
				}
		}
	
		void VideoRewardStatus (string fullMessage)
		{
				// Expects "status#id": "Reward#8" gives status "Reward" and id "8". A message
				// without '#' throws at the [1] index. The id is matched first, then the status.
				string[] fullMessageSplitted = fullMessage.Split ('#');
				string message = fullMessageSplitted [0];
				string id = fullMessageSplitted [1];
				switch (id) {
				case "6":
						switch (message) {
						case "Ready":
								Debug.Log ("VIDEO IS READY ID " + id);	
								// Video 6 is played as soon as it reports ready, with no check of
								// scene or popup.
								ShowVideoReward (6); 
								break;
						case "NotReady":
								Debug.Log ("VIDEO IS NOT READY ID " + id);
								break;
						case "Started":
								Debug.Log ("VIDEO AD STARTED");
								break;
						case "Ended":
								Debug.Log ("VIDEO AD ENDED");
								break;
						case "Reward":
								// For video 6 the reward is only logged as an analytics event.
								Instance.FlurryEvent ("VideoWatched", "Video", "1");
								break;
						default:
								Debug.Log ("Losa poruka prosledjena VideoADAlert-u za ID: " + id);
								break;
						}
						break;

				case "8":
					
						switch (message) {
						case "Ready":
								Debug.Log ("VIDEO IS READY ID " + id);	
							
								// For id 8, a ready video first opens the bonus star popup if it
								// is closed. The video itself is shown only when the popup is
								// already open and IsInternetConnectionAvailable answers true.
								// Otherwise a message is shown and patientsDone drops by one.
								if (!LevelManager.levelManager.bonusStarPopup.activeInHierarchy) { // if it is not open, we don't need to send the ad as it is not displayed
										LevelManager.levelManager.menuManager.ShowPopUpMenu (LevelManager.levelManager.bonusStarPopup);
								} else if (IsInternetConnectionAvailable ()) {
										ShowVideoReward (8);
								} else {
										LevelManager.levelManager.menuManager.ShowPopUpMessage ("Video reward!", "Video not abailable! Please try again later.");
										GlobalVariables.patientsDone -= 1;
								}

								break;
						case "NotReady":
								Debug.Log ("VIDEO IS NOT READY ID " + id);

								// Both NotReady branches lower patientsDone by one. Only the
								// closed-popup branch also clears bonusPopupActive, and it shows
								// no message.
								if (!LevelManager.levelManager.bonusStarPopup.activeInHierarchy) {//if it is not open, we don't need to send the ad as it is not displayed
										LevelManager.levelManager.bonusPopupActive = false;
										GlobalVariables.patientsDone -= 1;
								} else {
										LevelManager.levelManager.menuManager.ShowPopUpMessage ("Video reward!", "Video not abailable! Please try again later.");
										GlobalVariables.patientsDone -= 1;
								}

								break;
						case "Started":
								Debug.Log ("VIDEO AD STARTED");
								break;
						case "Ended":
								Debug.Log ("VIDEO AD ENDED");
								break;
						case "VideoNotReadyAfterItWasReady":
								Debug.Log ("VIDEO NOT READY AFTER IT WAS READY");
								LevelManager.levelManager.menuManager.ShowPopUpMessage ("Video reward!", "Video not abailable! Please try again later.");
								GlobalVariables.patientsDone -= 1;
								break;
						case "Reward":
								// The reward runs as a coroutine on this persistent object, so its
								// one-second delay is not tied to the popup that is being closed.
								StartCoroutine (RewardPlayerCoroutine ());
								break;
						default:
								Debug.Log ("Losa poruka prosledjena VideoADAlert-u za ID: " + id);
								break;
						}
						break;
				default:
						Debug.Log ("Lose prosledjen ID " + id + " VideoADAlert-u");
						break;
				}
		}
	
		// gives 1 star for Bonus BTN popup
		public IEnumerator RewardPlayerCoroutine ()
		{
				// The popup is closed first, and the flags are set only after a one-second
				// WaitForSeconds. That wait uses scaled time, so with Time.timeScale at 0 the
				// flags stay unset until time resumes.
				LevelManager.levelManager.menuManager.ClosePopUpMenu (LevelManager.levelManager.bonusStarPopup);

				yield return new WaitForSeconds (1.0f);

				LevelManager.levelManager.bonusPopupActive = false;
				LevelManager.levelManager.rewardPlayerWithOneStar = true;
		}

		// Rewarding method made to be called from the java side
		public void RewardPlayerAfterVideoWatched (string id)
		{
				// The id argument is ignored and only the analytics event is sent. The star flags
				// are set through the "Reward" status for id 8 in VideoRewardStatus.
				Instance.FlurryEvent ("VideoWatched", "Video", "1");
		}
	
		/** 
		 * CALLBACK function 
		 * When ANY AD is available or not
		 */
		void ADstatus (string fullMessage)
		{
				// Only logs. Like the other status callbacks, it needs "status#id" and throws on a
				// message without '#'.
				string[] fullMessageSplitted = fullMessage.Split ('#');
				string message = fullMessageSplitted [0];
				string id = fullMessageSplitted [1];
				switch (message) {
				case "Ready":
						Debug.Log ("Reklama sa ID: " + id + " je spremna");
						break;

				case "NotReady":
						Debug.Log ("Reklama sa ID: " + id + " nije spremna");
						break;
				default:
						Debug.Log ("GRESKA. Lose prosledjena poruka f-ji ADstatus");
						break;
				}
		}
	
		/** 
		 * CALLBACK function 
		 * When INTERSTITIAL AD is available or not
		 */
		void InterstitialStatus (string fullMessage)
		{
				string[] fullMessageSplitted = fullMessage.Split ('#');
				string message = fullMessageSplitted [0];
				string id = fullMessageSplitted [1];
				switch (message) {
				case "Ready":
					
						// A ready exit interstitial (id 4) is shown only when remove-ads is not
						// owned; with remove-ads the app quits at once instead.
						if (id == "4" && !GlobalVariables.removeAdsOwned) {
								Instance.ShowInterstitial (4); // show Exit Interstitial
						} else if (id == "4" && GlobalVariables.removeAdsOwned) {
								Application.Quit ();
						}

						// startInterstitialShown is set here for a ready id "10000" and below for
						// a not-ready id "3". A ready id "3" leaves it untouched.
						if (id == "10000") {
								GlobalVariables.startInterstitialShown = true;
						}
				
						Debug.Log ("Interstitial sa ID-jem: " + id + " je dostupan");
						break;
				
				case "NotReady":
					
						if (id == "4") {
								// When the exit interstitial is not ready, the MenuManager on the
								// "Canvas" object shows the exit popup and quitGame is set. A
								// missing "Canvas" object makes this throw.
								GameObject.Find ("Canvas").GetComponent<MenuManager> ().ShowExitInterstitial ();//open popup that asks if the user wants to quit the app
								GlobalVariables.quitGame = true;
						}

						if (id == "3") {
								GlobalVariables.startInterstitialShown = true;
						}

						Debug.Log ("Interstitial sa ID-jem: " + id + " nije dostupan");

						break;
				default:

						// Any status other than Ready or NotReady for the exit interstitial
						// (id "4"), e.g. once it is closed, quits the application.
						if (id == "4") {
								Application.Quit ();
						}


						Debug.Log ("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
						break;
				}
		}

		//New method for analitics === when interstitial is shown
		public void InterstitialShown ()
		{
				// Only sends the analytics event; no ad state changes here.
				Instance.FlurryEvent ("InterstitialShown", "Interstitial", "1");
		}
		
		void StickeeStatus (string fullMessage)
		{
				string[] fullMessageSplitted = fullMessage.Split ('#');
				string message = fullMessageSplitted [0];
				string id = fullMessageSplitted [1];
				switch (message) {
				case "Ready":
						Debug.Log ("StickeeAd sa ID-jem: " + id + " je dostupan");
						// The id is parsed back to an int for ShowStickeeAds, so a non-numeric id
						// throws FormatException here. A ready sticky ad is always shown right
						// away.
						ShowStickeeAds (int.Parse (id));
						break;
			
				case "NotReady":
						Debug.Log ("StickeeAd sa ID-jem: " + id + " nije dostupan");
						break;
				default:
						Debug.Log ("GRESKA. Lose prosledjena poruka f-ji InterstitialStatus");
						break;
				}
		}

		void CurrentTime (string date)
		{
				// The server time is only logged, not stored.
				Debug.Log ("Trenutno vreme na serveru je: " + date);
		}
		
		/**
		 * QUERIES & ACTIONS
		 */
	
		/**
		 * Asks the native side whether the BANNER is available
		 */
		public void IsBannerAvailable (int ID)
		{
				// Returns nothing: the native side is only asked, and any answer has to come back
				// through a callback. The ID goes over as a string, and any exception is logged,
				// not rethrown.
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										androidJOb.Call ("IsBannerAvailable", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
		/**
		 * Show BANNER on the top
		 */
		public void ShowBanner (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// Banner 1 is the one BannerStatus requests when the
										// banner becomes ready.
										androidJOb.Call ("ShowBanner", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
		
		/**
		 * Hide BANNER 
		 */
		public void HideBanner ()
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// ShowZenvirixBanner calls this before showing the scene's
										// own ZenvirixBanner, so the two banners are not up at
										// once.
										androidJOb.Call ("HideBanner");
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
		/**
		 * Asks the native side whether the INTERSTITIAL is available
		 */
		public void IsInterstitialAvailable (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										androidJOb.Call ("IsInterstitialAvailable", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
		/**
		 * Show INTERSTITIAL
		 */
		public void ShowInterstitial (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// InterstitialStatus uses this for the exit interstitial
										// (4), and OnLevelWasLoaded uses it for interstitial 5.
										androidJOb.Call ("ShowInterstitial", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}

		/**
		 * Show START INTERSTITIAL
		 */
		public void ShowStartInterstitial (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// Goes to a separate Java method, ShowStartInterstitial,
										// rather than to ShowInterstitial with an ID.
										androidJOb.Call ("ShowStartInterstitial", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
		/**
		 * Asks the native side whether the VIDEO REWARD is available
		 */
		public void IsVideoRewardAvailable (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										androidJOb.Call ("IsVideoRewardAvailable", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
		/**
		 * Show VIDEO REWARD
		 */
		public void ShowVideoReward (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// VideoRewardStatus calls this for ids 6 and 8 once they
										// report ready.
										androidJOb.Call ("ShowVideoReward", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
	
		/**
		 * Show STICKEE ADS
		 */
		public void ShowStickeeAds (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// StickeeStatus calls this with the parsed id as soon as a
										// sticky ad reports ready.
										androidJOb.Call ("ShowStickeeAds", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
	
		/**
		 * Hide STICKEE ADS
		 */
		public void HideStickeeAds (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										androidJOb.Call ("HideStickeeAds", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
		/**
		 * STIKEE
		 */
	
		/**
		 * Asks the native side whether the STICKEE ADS are available
		 */
		public void IsStickeeAdsAvailable (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										androidJOb.Call ("IsStickeeAdsAvailable", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}
	
		/**
		 * ADDING OPERATIONS 
		 */
		
		/**
		 * Get Current TIME
		 */
		public void GetCurrentTimeFromServer ()
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										androidJOb.Call ("GetCurrentTimeFromServer");
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}

		/**
		 * Get Value From Server
		 */
		public void GetValueFromServer (int serverOptionID, int serverFieldID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// This Java method name starts in lower case, unlike the
										// other calls, and must match the native name exactly.
										// Both IDs are sent as separate string arguments.
										// ReturnedValueFromServer reacts only to option 10, field
										// 83.
										androidJOb.Call ("getValueFromServer", serverOptionID.ToString (), serverFieldID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}

		/**
		 * Get Value From Server ByButton
		 */
		public void GetValueFromServerByButton ()
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// Uses the IDs stored by SetOptionIDByButton and
										// SetFieldIDByButton, so both must be called first. If
										// either is still null, the ToString call throws and the
										// catch logs it as a contact error.
										androidJOb.Call ("getValueFromServer", optionID.ToString (), fieldID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}

		public void SetOptionIDByButton (int option_ID)
		{
				// Stores the int as a string for GetValueFromServerByButton, so 10 becomes "10".
				optionID = option_ID.ToString ();
		}
	
		public void SetFieldIDByButton (int field_ID)
		{
				fieldID = field_ID.ToString ();
		}

		/**
		 * IsADreadyForActionForID
		 */
		public void IsADreadyForActionForID (int ID)
		{
				try {
						using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
								using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
										// Same pattern as the other queries: the ID goes over as a
										// string and nothing is returned.
										androidJOb.Call ("IsADreadyForActionForID", ID.ToString ());
								}
						}
				} catch {
						Debug.Log ("Error Contacting Android!");
				}
		}

}
