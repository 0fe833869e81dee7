/*
 * Checks the shop and the menus' response to in-app state: prices, bought frames, purchases,
 * native ads and hospital locks. A plain Activity records a buy call but never completes it, while
 * a PaidActivity completes it, so the game writes its preferences and raises the stars. Ownership
 * comes both from globals a purchase sets and from PlayerPrefs strings read when a scene loads.
 * Most tests therefore change a preference and then move between scenes 2 and 3 to see it applied.
 */
using NativeAndroid;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class ShopTests
{
	static Vector2 At(GameObject go)
	{
		return go.GetComponent<RectTransform>().anchoredPosition;
	}

	static bool Active(string name)
	{
		// GameObject.Find skips inactive objects, so this reports whether the object is shown.
		return GameObject.Find(name) != null;
	}

	static bool Bought(Image frame, GameObject cover)
	{
		// A product counts as bought when its frame is on, its price cover is shown and the button
		// on the cover's parent is disabled.
		return frame.enabled && cover.activeSelf && !cover.transform.parent.GetComponent<Button>().enabled;
	}

	[Fact]
	public void ShopShowsDefaultPricesAndTheSpecialOfferOnlyInTheMainScene()
	{
		Harness.Start();
		Harness.ToScene(2);
		ShopManager shop = ShopManager.shopManager;
		Assert.Equal(new[] { "$1.99", "$1.99", "$2.99", "$4.99", "$2.99" }, new[] { shop.removeAdsPriceHolder.text,
			shop.hospital2PriceHolder.text, shop.hospital2and3PriceHolder.text, shop.allInappsPriceHolder.text, shop.specialOfferPriceHolder.text });
		Assert.False(Bought(shop.removeAdsBoughtFrame, shop.removeAdsBoughtPriceCover));

		// Changed prices appear only after a scene loads its shop; the special offer exists only
		// in scene 2, so its holder is null in scene 3.
		GlobalVariables.removeAdsPrice = "0,99 €";
		GlobalVariables.specialOfferPrice = "1,99 €";
		Harness.Do("press PlayButton");
		Assert.Equal("0,99 €", ShopManager.shopManager.removeAdsPriceHolder.text);
		Assert.Null(ShopManager.shopManager.specialOfferPriceHolder);
		Harness.Do("press BackButton");
		Assert.Equal("1,99 €", ShopManager.shopManager.specialOfferPriceHolder.text);
	}

	[Fact]
	public void RemoveAdsPreferenceShowsItsFrameAndPutsTheTopButtonsAtTheirAdFreePlaces()
	{
		// The preference is written before scene 2 loads. The top buttons then sit at y -110 in
		// scenes 2 and 3, and scene 4's settings and shop buttons at -100.
		Harness.Start(new Activity { adsAvailable = false });
		PlayerPrefs.SetString("NemaReklama", "tacno");
		Harness.ToScene(2);
		ShopManager shop = ShopManager.shopManager;
		Assert.True(Bought(shop.removeAdsBoughtFrame, shop.removeAdsBoughtPriceCover));
		Assert.False(shop.hospital2BoughtFrame.enabled);
		Assert.Equal(new Vector2(-100, -110), At(GameObject.Find("ButtonMoreGames")));
		Assert.Equal(new Vector2(156.2f, -110), At(GameObject.Find("BonusStarButton")));
		Harness.Do("press PlayButton");
		Assert.Equal(new Vector2(100, -110), At(GameObject.Find("BackButton")));
		Assert.Equal(new Vector2(-180, -110), At(GameObject.Find("StarsNumberHolder")));
		Harness.Do("press World1", "wait 0.1");
		Assert.Equal(new Vector2(100, -100), At(LevelManager.levelManager.settingsButton));
		Assert.Equal(new Vector2(-100, -100), At(LevelManager.levelManager.shopButton));
	}

	[Fact]
	public void HospitalPreferencesShowTheFramesOfWhatTheyUnlock()
	{
		Harness.Start();
		// The hospital 2 and 3 preferences together show only the hospital-2 frame.
		PlayerPrefs.SetString("OtkljucanaBolnica2", "jeste");
		PlayerPrefs.SetString("OtkljucanaBolnica3", "svakacast");
		Harness.ToScene(2);
		ShopManager shop = ShopManager.shopManager;
		Assert.True(Bought(shop.hospital2BoughtFrame, shop.hospital2BoughtPriceCover));
		Assert.False(shop.hospital2and3BoughtFrame.enabled);

		// Hospital 5 alone leaves the 2-and-3 frame off; NemaReklama is also needed, and both are
		// read when scene 2 loads again. Hospital 8 then adds the all-in-apps frame.
		PlayerPrefs.SetString("OtkljucanaBolnica5", "jeste2");
		Harness.Do("press PlayButton");
		Assert.False(ShopManager.shopManager.hospital2and3BoughtFrame.enabled);
		PlayerPrefs.SetString("NemaReklama", "tacno");
		Harness.Do("press BackButton");
		shop = ShopManager.shopManager;
		Assert.True(Bought(shop.hospital2and3BoughtFrame, shop.hospital2and3BoughtPriceCover));
		Assert.True(Bought(shop.removeAdsBoughtFrame, shop.removeAdsBoughtPriceCover));
		Assert.False(shop.allInappsBoughtFrame.enabled);

		PlayerPrefs.SetString("OtkljucanaBolnica8", "palalal3");
		Harness.Do("press PlayButton");
		Assert.True(Bought(ShopManager.shopManager.allInappsBoughtFrame, ShopManager.shopManager.allInappsBoughtPriceCover));
	}

	[Fact]
	public void UnpaidPurchaseChangesNothing()
	{
		Activity android = Harness.Start();
		Harness.ToScene(3);
		// The buy call is recorded but never confirmed, so ownership, preferences, stars and the
		// World2 lock keep their defaults.
		Harness.Do("press ShopButton", "press BuyHospitals23", "wait 0.1");
		Assert.Contains("BuyInApp(hospitals23)", android.calls);
		Assert.False(GlobalVariables.hospital23Owned || GlobalVariables.removeAdsOwned);
		Assert.Equal("0", PlayerPrefs.GetString("OtkljucanaBolnica2"));
		Assert.Equal("0", PlayerPrefs.GetString("NemaReklama"));
		Assert.Equal(0, GlobalVariables.numberOfStars);
		Assert.True(GameObject.Find("World2").transform.GetChild(1).gameObject.activeSelf);
	}

	[Fact]
	public void PaidHospitalsUnlockTheirWorldsAndRaiseTheStarsButNeverLowerThem()
	{
		Activity android = Harness.Start(new PaidActivity());
		Harness.ToScene(3);
		AudioSource inappSound = SoundManager.Instance.inappBought;
		// Hospital 2 writes both the hospital 2 and 3 preferences and raises the stars to 10. It
		// also unlocks World3 but not World4, opens its popup and sends one analytics event.
		Harness.Do("press ShopButton", "press BuyHospital2", "wait 0.1");
		Assert.True(GlobalVariables.hospital2Owned);
		Assert.Equal("jeste", PlayerPrefs.GetString("OtkljucanaBolnica2"));
		Assert.Equal("svakacast", PlayerPrefs.GetString("OtkljucanaBolnica3"));
		Assert.Equal(10, PlayerPrefs.GetInt("StarsNumber"));
		Assert.Equal("10", GameObject.Find("StarsNumber").GetComponent<Text>().text);
		Assert.False(GameObject.Find("World3").transform.GetChild(1).gameObject.activeSelf);
		Assert.True(GameObject.Find("World4").transform.GetChild(1).gameObject.activeSelf);
		Assert.True(Active("Hospital2BoughtPopup"));
		Assert.Equal(1, inappSound.playCount);
		Assert.Contains("InappEvents#InappBought#hospital2", android.analytics);

		// The 2-and-3 pack also grants remove-ads and raises the stars to 50. It hides the banner
		// and the shop native ad and moves the back button to its ad-free -110.
		Harness.Do("press BuyHospitals23", "wait 0.1");
		Assert.True(GlobalVariables.hospital23Owned && GlobalVariables.removeAdsOwned);
		Assert.Equal("tacno", PlayerPrefs.GetString("NemaReklama"));
		Assert.Equal("jeste2", PlayerPrefs.GetString("OtkljucanaBolnica5"));
		Assert.Equal(50, GlobalVariables.numberOfStars);
		Assert.False(GameObject.Find("World5").transform.GetChild(0).GetChild(1).gameObject.activeSelf);
		Assert.False(GameObject.Find("ZenvirixBanner").GetComponent<Image>().enabled);
		Assert.False(Active("ShopNativeAdAd"));
		Assert.Equal(new Vector2(100, -110), At(GameObject.Find("BackButton")));

		// All in-apps raises the stars to 140. Buying hospital 2 again leaves them at 140, since
		// purchases only raise the count, but the purchase sound still plays for all four
		// purchases.
		Harness.Do("press BuyAllInapps", "wait 0.1");
		Assert.Equal("palalal3", PlayerPrefs.GetString("OtkljucanaBolnica8"));
		Assert.Equal(140, PlayerPrefs.GetInt("StarsNumber"));
		Assert.False(GameObject.Find("World8").transform.GetChild(1).gameObject.activeSelf);
		ShopManager.shopManager.BuyInapp(ZenvirixAndroidInApps.hospital2Sku);
		Engine.Step();
		Assert.Equal(140, GlobalVariables.numberOfStars);
		Assert.Equal(4, inappSound.playCount);
	}

	[Fact]
	public void PaidRemoveAdsAndSpecialOfferInTheMainScene()
	{
		Activity android = Harness.Start(new PaidActivity());
		Harness.ToScene(2);
		// The shop's native ad needs about a second to appear.
		Harness.Do("press ShopButton", "wait 1.1");
		Assert.True(Active("ShopNativeAdAd"));
		Harness.Do("press BuyRemoveAds", "wait 0.1");
		Assert.True(GlobalVariables.removeAdsOwned);
		Assert.Equal("tacno", PlayerPrefs.GetString("NemaReklama"));
		Assert.Contains("HideBanner()", android.calls);
		Assert.False(Active("ShopNativeAdAd"));
		Assert.True(Active("RemoveAdsBoughtPopup"));
		Assert.Equal(new Vector2(-100, -110), At(GameObject.Find("ButtonMoreGames")));
		Assert.Contains("InappEvents#InappBought#removeads", android.analytics);

		// The special offer grants all in-apps and closes its own popup.
		Harness.Do("press CloseRemoveAdsBoughtPopup", "press SpecialOfferButton", "press BuySpecialOffer", "wait 0.1");
		Assert.True(GlobalVariables.allInappsOwned);
		Assert.False(Active("SpecialOfferPopup"));
		Assert.True(Active("AllInappsBoughtPopup"));
	}

	[Fact]
	public void NativeAdsLoadUnlessRemoveAdsIsOwnedAndMoveToTheDoctorMenuWithThePatient()
	{
		Harness.Start();
		Harness.ToScene(4);
		NativeAdTest shopAd = ShopManager.shopManager.nativeAdHolder.GetComponent<NativeAdTest>();
		// Pressing the first patient stops the shop ad's load and starts one in the doctor menu's
		// holder.
		ShopManager.shopManager.ShowNativeAds();
		Assert.True(shopAd.loading);
		Harness.Do("press PlayPatient1", "wait 0.5");
		Assert.False(shopAd.loading);
		Assert.True(LevelManager.levelManager.doctorMenuNativeAdHolder.GetComponent<NativeAdTest>().loading);

		shopAd.CancelLoading();
		// Once remove-ads is owned, asking for native ads starts no load.
		GlobalVariables.removeAdsOwned = true;
		ShopManager.shopManager.ShowNativeAds();
		Assert.False(shopAd.loading);
	}

	[Fact]
	public void HospitalMenuLocksFollowThePreferencesAndOnlyUnlockedHospitalsOpen()
	{
		Harness.Start();
		PlayerPrefs.SetString("OtkljucanaBolnica2", "jeste");
		// With only hospital 2 unlocked, child 1 of a world button and child 1 of its child 0 are
		// hidden for World2 and shown for World3.
		Harness.ToScene(3);
		Assert.Equal("0", GameObject.Find("StarsNumber").GetComponent<Text>().text);
		Assert.False(GameObject.Find("World2").transform.GetChild(1).gameObject.activeSelf);
		Assert.False(GameObject.Find("World2").transform.GetChild(0).GetChild(1).gameObject.activeSelf);
		Assert.True(GameObject.Find("World3").transform.GetChild(1).gameObject.activeSelf);
		Assert.True(GameObject.Find("World3").transform.GetChild(0).GetChild(1).gameObject.activeSelf);

		// Pressing a locked world stays in scene 3. Pressing an unlocked one loads scene 4 with
		// that hospital selected and shows its reception background at index hospital minus one.
		Harness.Do("press World3", "wait 0.1");
		Assert.Equal(3, Application.loadedLevel);
		Harness.Do("press World2", "wait 0.1");
		Assert.Equal(4, Application.loadedLevel);
		Assert.Equal(2, GlobalVariables.selectedHospital);
		Assert.True(LevelManager.levelManager.receptionBackgrounds[1].activeSelf);
		Assert.False(LevelManager.levelManager.receptionBackgrounds[0].activeSelf);
	}
}
