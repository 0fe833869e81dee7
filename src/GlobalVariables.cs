/*
 * Holds game-wide static values: purchase flags and prices, hospital unlock thresholds, the star
 * count and navigation state. Awake fills them in and writes default PlayerPrefs entries only for
 * keys that do not exist yet, so saved progress is kept. It also keeps this object across scene
 * loads and stores it in globalVariables. Six seconds after Awake, it loads the scene at build
 * index 1.
 */
using UnityEngine;
using System.Collections;
public class GlobalVariables : MonoBehaviour 
{
	
	public static int selectedHospital;
	public static int loadingLevelToLoad;
	public static int lastLoadedLevel;
	public static string applicationID;
	
	
	public static bool removeAdsOwned;
	public static bool hospital2Owned;
	public static bool hospital23Owned;
	public static bool allInappsOwned;

	public static string removeAdsPrice;
	public static string hospital2Price;
	public static string hospital23Price;
	public static string allInappsPrice;
	public static string specialOfferPrice;

	/// <summary>
	/// Set in Awake to rising values from 5 for hospital 2 up to 140 for hospital 8.
	/// </summary>
	public static int hospital2requirement;
	public static int hospital3requirement;
	public static int hospital4requirement;
	public static int hospital5requirement;
	public static int hospital6requirement;
	public static int hospital7requirement;
	public static int hospital8requirement;

	public static bool startInterstitialShown;
	/// <summary>
	/// The initial 0 is replaced in Awake by the saved "StarsNumber" value.
	/// </summary>
	public static int numberOfStars=0;
	public static bool quitGame;
	public static int lastPlayedGame; 
	public static int patientsDone;

	public static bool backPressed;
	public static bool firstTimeMainSceneLoaded;


	public static GlobalVariables globalVariables;

	
	
	void Awake () 
	{
		
		applicationID="com.example.hospitalgame";

		// With multi-touch off, Unity reports only one touch at a time.
		Input.multiTouchEnabled = false;
		
		backPressed=false;
		
		// A first run saves 0 stars; later runs read back the stored count.
		if(!PlayerPrefs.HasKey("StarsNumber"))
		{
			PlayerPrefs.SetInt("StarsNumber",0);
			numberOfStars=0;
		}
		else
		{
			numberOfStars=PlayerPrefs.GetInt("StarsNumber");
		}

		// Each unlock-animation flag is created as 0 only when missing, so a saved value is never
		// reset.
		if(!PlayerPrefs.HasKey("World2UnlockAnimationPlayed"))
		{
			PlayerPrefs.SetInt("World2UnlockAnimationPlayed",0);
		}
		if(!PlayerPrefs.HasKey("World3UnlockAnimationPlayed"))
		{
			PlayerPrefs.SetInt("World3UnlockAnimationPlayed",0);
		}
		if(!PlayerPrefs.HasKey("World4UnlockAnimationPlayed"))
		{
			PlayerPrefs.SetInt("World4UnlockAnimationPlayed",0);
		}
		if(!PlayerPrefs.HasKey("World5UnlockAnimationPlayed"))
		{
			PlayerPrefs.SetInt("World5UnlockAnimationPlayed",0);
		}
		if(!PlayerPrefs.HasKey("World6UnlockAnimationPlayed"))
		{
			PlayerPrefs.SetInt("World6UnlockAnimationPlayed",0);
		}
		if(!PlayerPrefs.HasKey("World7UnlockAnimationPlayed"))
		{
			PlayerPrefs.SetInt("World7UnlockAnimationPlayed",0);
		}
		if(!PlayerPrefs.HasKey("World8UnlockAnimationPlayed"))
		{
			PlayerPrefs.SetInt("World8UnlockAnimationPlayed",0);
		}


		//locked or unlocked hospitals
		if(!PlayerPrefs.HasKey("OtkljucanaBolnica2"))
		{
			// Hospital lock states are saved as the strings "0", not as ints like the flags above.
			PlayerPrefs.SetString("OtkljucanaBolnica2","0");
		}
		if(!PlayerPrefs.HasKey("OtkljucanaBolnica3"))
		{
			PlayerPrefs.SetString("OtkljucanaBolnica3","0");
		}
		if(!PlayerPrefs.HasKey("OtkljucanaBolnica4"))
		{
			PlayerPrefs.SetString("OtkljucanaBolnica4","0");
		}
		if(!PlayerPrefs.HasKey("OtkljucanaBolnica5"))
		{
			PlayerPrefs.SetString("OtkljucanaBolnica5","0");
		}
		if(!PlayerPrefs.HasKey("OtkljucanaBolnica6"))
		{
			PlayerPrefs.SetString("OtkljucanaBolnica6","0");
		}
		if(!PlayerPrefs.HasKey("OtkljucanaBolnica7"))
		{
			PlayerPrefs.SetString("OtkljucanaBolnica7","0");
		}
		if(!PlayerPrefs.HasKey("OtkljucanaBolnica8"))
		{
			PlayerPrefs.SetString("OtkljucanaBolnica8","0");
		}


		//locked or unlocked removeAds
		if(!PlayerPrefs.HasKey("NemaReklama"))
		{
			PlayerPrefs.SetString("NemaReklama","0");
		}


		// Every launch starts these price strings empty.
		removeAdsPrice="";
		hospital2Price="";
		hospital23Price="";
		allInappsPrice="";
		specialOfferPrice="";

		selectedHospital=1;
		lastLoadedLevel=(int)levels.HospitalSelect;
		hospital2requirement=5;
		hospital3requirement=10;
		hospital4requirement=25;
		hospital5requirement=50;
		hospital6requirement=75;
		hospital7requirement=95;
		hospital8requirement=140;
		lastPlayedGame=1000;
		patientsDone=0;
		StartCoroutine(StartSplashScene());

		firstTimeMainSceneLoaded=false;

		globalVariables=this;
		
		// Keeps this object, and the splash coroutine started on it, alive through the scene
		// change below.
		DontDestroyOnLoad(this);
	}

	IEnumerator StartSplashScene()
	{
		// WaitForSeconds uses scaled time, so a changed Time.timeScale changes this delay.
		yield return new WaitForSeconds(6f);

		Application.LoadLevel(1);
	}




	
}
