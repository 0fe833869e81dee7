/*
 * Runs the in-app shop screen. Awake fills the price labels from GlobalVariables and uses fixed
 * strings when a price is empty. It then shows a product as owned when an in-memory
 * GlobalVariables flag is set or when PlayerPrefs holds a matching persisted value. Higher tiers
 * cascade downward: all-inapps also marks hospitals 2 and 3, hospital 2 and remove-ads, and
 * hospitals 2 and 3 also marks hospital 2 and remove-ads. BuyInapp hands a product ID to the
 * purchase singleton, and the handlers below mark products owned, write the flags and PlayerPrefs
 * keys that Awake reads on the next load, hide ads, shift scene buttons and log an analytics
 * event.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour {

	/// <summary>
	/// Price labels. The first four are always written in Awake. specialOfferPriceHolder may be
	/// left unassigned, and it is only written in MainScene when it is non-null.
	/// </summary>
	public Text removeAdsPriceHolder;
	public Text hospital2PriceHolder;
	public Text hospital2and3PriceHolder;
	public Text allInappsPriceHolder;
	public Text specialOfferPriceHolder;
	/// <summary>
	/// Frames that are enabled to show a product as owned. Each one is paired with the price cover
	/// of the same product declared below.
	/// </summary>
	public Image removeAdsBoughtFrame;
	public Image hospital2BoughtFrame;
	public Image hospital2and3BoughtFrame;
	public Image allInappsBoughtFrame;
	/// <summary>
	/// Covers that are activated over a price once the product is owned. Each cover's parent must
	/// carry a Button, because marking ownership disables that Button through transform.parent and
	/// would throw if none exists.
	/// </summary>
	public GameObject removeAdsBoughtPriceCover;
	public GameObject hospital2BoughtPriceCover;
	public GameObject hospital2and3BoughtPriceCover;
	public GameObject allInappsBoughtPriceCover;
	/// <summary>
	/// Confirmation popups that the matching purchase handler passes to MenuManager.ShowPopUpMenu.
	/// </summary>
	public GameObject removeAdsBoughtPopup;
	public GameObject hospital2BoughtPopup;
	public GameObject hospital23BoughtPopup;
	public GameObject allInappsBoughtPopup;
	public GameObject shopPopUpPanel;
	/// <summary>
	/// Must carry a NativeAdTest component, which ShowNativeAds loads.
	/// </summary>
	public GameObject nativeAdHolder;
	/// <summary>
	/// Assigned at the very end of Awake, so it refers to the most recently awakened shop, and only
	/// after all the label and ownership setup has run.
	/// </summary>
	public static ShopManager shopManager;


	void Awake () {



		// An empty GlobalVariables price falls back to a fixed display string. For example, an
		// empty removeAdsPrice shows "$1.99", while any non-empty value is shown as is.
		if (GlobalVariables.removeAdsPrice != string.Empty) {
			removeAdsPriceHolder.text = GlobalVariables.removeAdsPrice;
		}
		else {
			removeAdsPriceHolder.text = "$1.99";
		}
		if (GlobalVariables.hospital2Price != string.Empty) {
			hospital2PriceHolder.text = GlobalVariables.hospital2Price;
		}
		else {
			hospital2PriceHolder.text = "$1.99";
		}
		if (GlobalVariables.hospital23Price != string.Empty) {
			hospital2and3PriceHolder.text = GlobalVariables.hospital23Price;
		}
		else {
			hospital2and3PriceHolder.text = "$2.99";
		}
		if (GlobalVariables.allInappsPrice != string.Empty) {
			allInappsPriceHolder.text = GlobalVariables.allInappsPrice;  
		}
		else {
			allInappsPriceHolder.text = "$4.99";
		}
		// The special offer label is only touched in MainScene. Both branches check for null, so a
		// MainScene shop without that label does not throw.
		if (Application.loadedLevelName == "MainScene") {
			if (GlobalVariables.specialOfferPrice != string.Empty && specialOfferPriceHolder != null) {
				specialOfferPriceHolder.text = GlobalVariables.specialOfferPrice;  
			}
			else if (specialOfferPriceHolder != null) {
				specialOfferPriceHolder.text = "$2.99";
			}
		}

		//player has the remove ads bought
		if (GlobalVariables.removeAdsOwned || PlayerPrefs.GetString("NemaReklama") == "tacno") {
			// Marking a product owned takes three steps, repeated throughout the file: enable the
			// frame, disable the Button on the cover's parent so it can't be tapped again, and
			// show the cover over the price.
			removeAdsBoughtFrame.enabled = true;
			removeAdsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			removeAdsBoughtPriceCover.SetActive(true);
		}
		//player has hospital2 bought
		if (GlobalVariables.hospital2Owned || GlobalVariables.hospital23Owned || GlobalVariables.allInappsOwned 
		    || (PlayerPrefs.GetString("OtkljucanaBolnica2") == "jeste" && PlayerPrefs.GetString("OtkljucanaBolnica3") == "svakacast")) {
			// Hospital 2 counts as owned through any higher-tier flag, or when both persisted keys
			// hold the values that Hospital2Bought writes. One key alone is not enough.
			hospital2BoughtFrame.enabled = true;
			hospital2BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			hospital2BoughtPriceCover.SetActive(true);

		}
		//player has hospitals 2 and 3 bought
		if (GlobalVariables.hospital23Owned || GlobalVariables.allInappsOwned || 
		    (PlayerPrefs.GetString("OtkljucanaBolnica5") == "jeste2" && GlobalVariables.removeAdsOwned || 
		                                                    PlayerPrefs.GetString("OtkljucanaBolnica5") == "jeste2" && PlayerPrefs.GetString("NemaReklama") == "tacno")) {
			// The persisted check groups as (fifth key matches && removeAdsOwned) || (fifth key
			// matches && remove-ads pref set), because && binds tighter than ||. This tier also
			// re-marks hospital 2 and remove-ads, since it includes them.
			hospital2and3BoughtFrame.enabled = true;
			hospital2and3BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			hospital2and3BoughtPriceCover.SetActive(true);
			//making sure that the hospital 2 bought is true
			hospital2BoughtFrame.enabled = true;
			hospital2BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			hospital2BoughtPriceCover.SetActive(true);
			//making sure that the remove ads is bought here too
			removeAdsBoughtFrame.enabled = true;
			removeAdsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			removeAdsBoughtPriceCover.SetActive(true);
		}

		//player has all inapps bought
		if (GlobalVariables.allInappsOwned || (PlayerPrefs.GetString("OtkljucanaBolnica8") == "palalal3" && GlobalVariables.removeAdsOwned ||
		                                PlayerPrefs.GetString("OtkljucanaBolnica8") == "palalal3" && PlayerPrefs.GetString("NemaReklama") == "tacno")) {
			// The top tier uses the same pattern: the flag, or the eighth key's value plus
			// remove-ads from either the flag or the pref. It then marks all three lower products.
			allInappsBoughtFrame.enabled = true;
			allInappsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			allInappsBoughtPriceCover.SetActive(true);
			//making sure that the hospital 2 and 3 bought is true
			hospital2and3BoughtFrame.enabled = true;
			hospital2and3BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			hospital2and3BoughtPriceCover.SetActive(true);
			//making sure that the hospital 2 bought is true
			hospital2BoughtFrame.enabled = true;
			hospital2BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			hospital2BoughtPriceCover.SetActive(true);
			//making sure that the remove ads is bought here too
			removeAdsBoughtFrame.enabled = true;
			removeAdsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
			removeAdsBoughtPriceCover.SetActive(true);
		}

		// Buttons move only for tiers that remove ads. hospital2Owned alone does not move them,
		// matching Hospital2Bought, which moves nothing.
		if (GlobalVariables.removeAdsOwned || GlobalVariables.hospital23Owned || GlobalVariables.allInappsOwned || PlayerPrefs.GetString("NemaReklama") == "tacno") {
			// Which buttons move depends on the loaded scene index compared with the levels enum;
			// other scenes are left alone. GameObject.Find only returns active objects, so the
			// named buttons must be active when this runs.
			if (Application.loadedLevel == (int)levels.HospitalSelect) {
				//move button in the hospital select scene
				GameObject.Find("ButtonMoreGames").GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -110);
				GameObject.Find("BonusStarButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(156.2f, -110);
			}
			else if (Application.loadedLevel == (int)levels.HospitalMenu) {
				GameObject.Find("BackButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -110);
				GameObject.Find("StarsNumberHolder").GetComponent<RectTransform>().anchoredPosition = new Vector2(-180, -110);
			}
			else if (Application.loadedLevel == (int)levels.DoctorMenu) {
				// In DoctorMenu the buttons come from LevelManager.levelManager, which must
				// already be set when this Awake runs.
				LevelManager.levelManager.settingsButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -100);
				LevelManager.levelManager.shopButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -100);
			}
		}

		shopManager = this;
	}

	/// <summary>
	/// Loads a native ad only while the in-memory remove-ads flag is false. The persisted
	/// PlayerPrefs value is not consulted here.
	/// </summary>
	public void ShowNativeAds() {
		if (!GlobalVariables.removeAdsOwned) {
			nativeAdHolder.GetComponent<NativeAdTest>().LoadAd();
		}
	}

	/// <summary>
	/// Only forwards the product ID to the purchase singleton. This method changes no ownership
	/// state itself; the handlers below do that.
	/// </summary>
	public void BuyInapp(string ID) {
		ZenvirixAndroidInApps.Instance.BuyInApp(ID);
	}

	//all the methods bellow are executed when the purchase is made
	public void RemoveAdsBought(string ID) {
		// Applies the owned UI, then sets the flag and the persisted value that Awake reads.
		// Saving immediately writes the purchase to disk before the scene work that follows.
		removeAdsBoughtFrame.enabled = true;
		removeAdsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		removeAdsBoughtPriceCover.SetActive(true);
		GlobalVariables.removeAdsOwned = true;
		PlayerPrefs.SetString("NemaReklama","tacno");
		PlayerPrefs.Save();
		// Hides both banner sources. GameObject.Find needs an active object with this exact name
		// in the scene.
		GameObject.Find("ZenvirixBanner").GetComponent<ZenvirixBanner>().HideZenvirixBanner();
		ZenvirixCMS.Instance.HideBanner();
		SoundManager.Instance.PlayInappBoughtSound();
		GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(removeAdsBoughtPopup);
		// Applies the same scene-dependent button shift as Awake, so the layout updates without a
		// reload. In DoctorMenu the doctor menu native ad is also cancelled and hidden.
		if (Application.loadedLevel == (int)levels.HospitalSelect) {
			//move button in the hospital select scene
			GameObject.Find("ButtonMoreGames").GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -110);
			GameObject.Find("BonusStarButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(156.2f, -110);
		}
		else if (Application.loadedLevel == (int)levels.HospitalMenu) {
			GameObject.Find("BackButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -110);
			GameObject.Find("StarsNumberHolder").GetComponent<RectTransform>().anchoredPosition = new Vector2(-180, -110);
		}
		else if (Application.loadedLevel == (int)levels.DoctorMenu) {
			LevelManager.levelManager.settingsButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -100);
			LevelManager.levelManager.shopButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -100);
			LevelManager.levelManager.doctorMenuNativeAdHolder.GetComponent<NativeAdTest>().CancelLoading();
			LevelManager.levelManager.doctorMenuNativeAdHolder.GetComponent<NativeAdTest>().HideNativeAd();
		}

		// Every active object tagged NativeAd must carry NativeAdTest; otherwise GetComponent
		// returns null and HideBothAds throws.
		GameObject[] allNativeAds = GameObject.FindGameObjectsWithTag("NativeAd");
		for (int i = 0; i < allNativeAds.Length; i++ ) {
			allNativeAds[i].GetComponent<NativeAdTest>().HideBothAds();
		}
		// Logs the purchase under an in-app event name, using the product ID as the parameter.
		ZenvirixCMS.Instance.FlurryEvent("InappEvents","InappBought",ID);
	}

	public void Hospital2Bought(string ID) {
		hospital2BoughtFrame.enabled = true;
		hospital2BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		hospital2BoughtPriceCover.SetActive(true);
		GlobalVariables.hospital2Owned = true;
		// Writes both keys that Awake checks for hospital 2, and sets the unlock animation
		// counters for worlds 2 and 3 to 7.
		PlayerPrefs.SetString("OtkljucanaBolnica2","jeste");
		PlayerPrefs.SetString("OtkljucanaBolnica3","svakacast");
		PlayerPrefs.SetInt("World2UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World3UnlockAnimationPlayed",7);
		// Raises the stored star count to the hospital 3 requirement and never lowers it. For
		// example, a stored 12 with a requirement of 20 becomes 20 in both PlayerPrefs and
		// numberOfStars, while a stored 25 stays 25. A missing key reads as 0.
		if (PlayerPrefs.GetInt("StarsNumber") < GlobalVariables.hospital3requirement) {
			PlayerPrefs.SetInt("StarsNumber", GlobalVariables.hospital3requirement);
            GlobalVariables.numberOfStars = GlobalVariables.hospital3requirement;
		}
		PlayerPrefs.Save();
		// In HospitalMenu, the child at path 0/1 and child 1 of each unlocked world object are
		// deactivated, and the star label is refreshed. This relies on that exact child order, and
		// GetChild throws if the children are missing.
		if (Application.loadedLevel == (int)levels.HospitalMenu) {
			GameObject.Find("World2").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World3").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World2").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World3").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("HospitalSelectManager").GetComponent<HospitalSelectManager>().numberOfStarsText.text =
				GlobalVariables.numberOfStars.ToString();
		}
		SoundManager.Instance.PlayInappBoughtSound();
		GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(hospital2BoughtPopup);

		ZenvirixCMS.Instance.FlurryEvent("InappEvents","InappBought",ID);
	}

	public void Hospital23Bought(string ID) {
		// Also marks hospital 2 and remove-ads in the UI, since this tier includes them.
		hospital2and3BoughtFrame.enabled = true;
		hospital2and3BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		hospital2and3BoughtPriceCover.SetActive(true);
		//making sure that the hospital 2 bought is true
		hospital2BoughtFrame.enabled = true;
		hospital2BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		hospital2BoughtPriceCover.SetActive(true);
		//making sure that the remove ads is bought here too
		removeAdsBoughtFrame.enabled = true;
		removeAdsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		removeAdsBoughtPriceCover.SetActive(true);

		// Also sets removeAdsOwned, so ShowNativeAds stops loading ads. hospital2Owned is left
		// false because Awake treats hospital23Owned as covering it.
		GlobalVariables.removeAdsOwned = true;
		GlobalVariables.hospital23Owned = true;

		// Persists the keys for hospitals 2 to 5 plus remove-ads. Awake's check for hospitals 2
		// and 3 needs the fifth key's value together with the remove-ads value written here.
		PlayerPrefs.SetString("NemaReklama","tacno");
		PlayerPrefs.SetString("OtkljucanaBolnica2","jeste");
		PlayerPrefs.SetString("OtkljucanaBolnica3","svakacast");
		PlayerPrefs.SetString("OtkljucanaBolnica4","palalal");
		PlayerPrefs.SetString("OtkljucanaBolnica5","jeste2");
		PlayerPrefs.SetInt("World2UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World3UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World4UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World5UnlockAnimationPlayed",7);

		// Uses the same raise-only star rule as Hospital2Bought, with the hospital 5 requirement.
		if (PlayerPrefs.GetInt("StarsNumber") < GlobalVariables.hospital5requirement) {
			PlayerPrefs.SetInt("StarsNumber", GlobalVariables.hospital5requirement);
			GlobalVariables.numberOfStars = GlobalVariables.hospital5requirement;
		}
		PlayerPrefs.Save();
		GameObject.Find("ZenvirixBanner").GetComponent<ZenvirixBanner>().HideZenvirixBanner();
		ZenvirixCMS.Instance.HideBanner();
		// Unlocks worlds 2 to 5 in HospitalMenu with the same child-index hiding as
		// Hospital2Bought.
		if (Application.loadedLevel == (int)levels.HospitalMenu) {
			GameObject.Find("World2").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World3").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World4").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World5").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World2").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World3").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World4").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World5").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("HospitalSelectManager").GetComponent<HospitalSelectManager>().numberOfStarsText.text =
				GlobalVariables.numberOfStars.ToString();
		}
		SoundManager.Instance.PlayInappBoughtSound();
		GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(hospital23BoughtPopup);


		// Applies the same button shift as RemoveAdsBought, but this DoctorMenu branch does not
		// cancel the doctor menu native ad. Tagged native ads are still hidden below.
		if (Application.loadedLevel == (int)levels.HospitalSelect) {
			//move button in the hospital select scene
			GameObject.Find("ButtonMoreGames").GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -110);
			GameObject.Find("BonusStarButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(156.2f, -110);
		}
		else if (Application.loadedLevel == (int)levels.HospitalMenu) {
			GameObject.Find("BackButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -110);
			GameObject.Find("StarsNumberHolder").GetComponent<RectTransform>().anchoredPosition = new Vector2(-180, -110);
		}
		else if (Application.loadedLevel == (int)levels.DoctorMenu) {
			LevelManager.levelManager.settingsButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -100);
			LevelManager.levelManager.shopButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -100);
		}


		GameObject[] allNativeAds = GameObject.FindGameObjectsWithTag("NativeAd");
		for (int i = 0; i < allNativeAds.Length; i++ ) {
			allNativeAds[i].GetComponent<NativeAdTest>().HideBothAds();
		}

		ZenvirixCMS.Instance.FlurryEvent("InappEvents","InappBought",ID);
	}

	public void AllInappsBought(string ID) {

		// Closes the special offer popup first if it is open. GameObject.Find returns null when no
		// active object has that name, which the first check guards.
		if (GameObject.Find("SpecialOfferPopup") != null && GameObject.Find("SpecialOfferPopup").activeInHierarchy) {
			GameObject.Find("Canvas").GetComponent<MenuManager>().ClosePopUpMenu(GameObject.Find("SpecialOfferPopup"));
		}
		//making sure that the hospital 2 and 3 bought is true
		hospital2and3BoughtFrame.enabled = true;
		hospital2and3BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		hospital2and3BoughtPriceCover.SetActive(true);
		//making sure that the hospital 2 bought is true
		hospital2BoughtFrame.enabled = true;
		hospital2BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		hospital2BoughtPriceCover.SetActive(true);
		//making sure that the remove ads is bought here too
		removeAdsBoughtFrame.enabled = true;
		removeAdsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		removeAdsBoughtPriceCover.SetActive(true);
		//making sure that the all inapps bought is bought here too
		allInappsBoughtFrame.enabled = true;
		allInappsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
		allInappsBoughtPriceCover.SetActive(true);




		// hospital2Owned and hospital23Owned stay false, because Awake derives both from
		// allInappsOwned.
		GlobalVariables.removeAdsOwned = true;
		GlobalVariables.allInappsOwned = true;

		// Persists the keys for hospitals 2 to 8 plus remove-ads. Awake's top-tier check needs the
		// eighth key's value together with remove-ads.
		PlayerPrefs.SetString("NemaReklama","tacno");
		PlayerPrefs.SetString("OtkljucanaBolnica2","jeste");
		PlayerPrefs.SetString("OtkljucanaBolnica3","svakacast");
		PlayerPrefs.SetString("OtkljucanaBolnica4","palalal");
		PlayerPrefs.SetString("OtkljucanaBolnica5","jeste2");
		PlayerPrefs.SetString("OtkljucanaBolnica6","svakacast2");
		PlayerPrefs.SetString("OtkljucanaBolnica7","palalal2");
		PlayerPrefs.SetString("OtkljucanaBolnica8","palalal3");
		PlayerPrefs.SetInt("World2UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World3UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World4UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World5UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World6UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World7UnlockAnimationPlayed",7);
		PlayerPrefs.SetInt("World8UnlockAnimationPlayed",7);

		// Applies the raise-only star update against the hospital 8 requirement.
		if (PlayerPrefs.GetInt("StarsNumber") < GlobalVariables.hospital8requirement) {
			PlayerPrefs.SetInt("StarsNumber", GlobalVariables.hospital8requirement);
			GlobalVariables.numberOfStars = GlobalVariables.hospital8requirement;
		}
		PlayerPrefs.Save();
		GameObject.Find("ZenvirixBanner").GetComponent<ZenvirixBanner>().HideZenvirixBanner();
		ZenvirixCMS.Instance.HideBanner();
		// Unlocks worlds 2 to 8 in HospitalMenu with the same child-index hiding used above.
		if (Application.loadedLevel == (int)levels.HospitalMenu) {
			GameObject.Find("World2").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World3").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World4").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World5").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World6").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World7").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World8").transform.GetChild(0).GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World2").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World3").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World4").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World5").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World6").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World7").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("World8").transform.GetChild(1).gameObject.SetActive(false);
			GameObject.Find("HospitalSelectManager").GetComponent<HospitalSelectManager>().numberOfStarsText.text =
				GlobalVariables.numberOfStars.ToString();
		}
		SoundManager.Instance.PlayInappBoughtSound();
		GameObject.Find("Canvas").GetComponent<MenuManager>().ShowPopUpMenu(allInappsBoughtPopup);


		if (Application.loadedLevel == (int)levels.HospitalSelect) {
			//move button in the hospital select scene
			GameObject.Find("ButtonMoreGames").GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -110);
			GameObject.Find("BonusStarButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(156.2f, -110);
		}
		else if (Application.loadedLevel == (int)levels.HospitalMenu) {
			GameObject.Find("BackButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -110);
			GameObject.Find("StarsNumberHolder").GetComponent<RectTransform>().anchoredPosition = new Vector2(-180, -110);
		}
		else if (Application.loadedLevel == (int)levels.DoctorMenu) {
			LevelManager.levelManager.settingsButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(100, -100);
			LevelManager.levelManager.shopButton.GetComponent<RectTransform>().anchoredPosition = new Vector2(-100, -100);
			// As in RemoveAdsBought, the doctor menu native ad is cancelled before it is hidden.
			LevelManager.levelManager.doctorMenuNativeAdHolder.GetComponent<NativeAdTest>().CancelLoading();
			LevelManager.levelManager.doctorMenuNativeAdHolder.GetComponent<NativeAdTest>().HideNativeAd();
		}

		GameObject[] allNativeAds = GameObject.FindGameObjectsWithTag("NativeAd");
		for (int i = 0; i < allNativeAds.Length; i++ ) {
			allNativeAds[i].GetComponent<NativeAdTest>().HideBothAds();
		}

		// Logs the bundle purchase with its product ID, after all state and UI updates are done.
		ZenvirixCMS.Instance.FlurryEvent("InappEvents","InappBought",ID);
	}
	

	/// <summary>
	/// Calls InAppBought directly with "#0" appended to the sku, bypassing BuyInApp. For example,
	/// sku "abc" is passed as "abc#0".
	/// </summary>
	public void InappBuyTest(string sku) {
		ZenvirixAndroidInApps.Instance.InAppBought(sku + "#0");
	}
}
