// The game's scenes, built in code as Unity would load them from the build settings: every
// object, name, tag and inspector field the scripts look up, with blank placeholders for art and
// clips. No game rule lives here.
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	public static void Register()
	{
		// Each index is paired with a name and a builder; Boot loads index 0 first.
		Engine.RegisterScene(0, "Splash", Splash);
		Engine.RegisterScene(1, "Loading", Loading);
		Engine.RegisterScene(2, "MainScene", MainScene);
		Engine.RegisterScene(3, "HospitalMenu", HospitalMenu);
		Engine.RegisterScene(4, "DoctorMenu", DoctorScene.Build);
	}

	static void Splash()
	{
		// Splash builds no canvas, only the objects that hold the game's global state and
		// services.
		Kit.With<GlobalVariables>(Kit.Obj("GlobalVariables"));
		SoundManager sound = Kit.With<SoundManager>(Kit.Obj("SoundManager"));
		sound.fxObjectsHolder = Kit.Obj("Effects", sound.gameObject);
		sound.musicObjectsHolder = Kit.Obj("Music", sound.gameObject);
		// Every public field of type AudioSource gets a source named after the field. menuMusic
		// and gameplayMusic go under Music and every other field goes under Effects, so a new
		// AudioSource field is filled without a change here.
		foreach (FieldInfo field in typeof(SoundManager).GetFields())
		{
			if (field.FieldType == typeof(AudioSource))
			{
				bool music = field.Name == "menuMusic" || field.Name == "gameplayMusic";
				field.SetValue(sound, Kit.Sound(field.Name, music ? sound.musicObjectsHolder : sound.fxObjectsHolder));
			}
		}
		Kit.With<NotificationsManager>(Kit.Obj("NotificationsManager"));
		Kit.With<ZenvirixCMS>(Kit.Obj("CMS"));
		Kit.With<ZenvirixAndroidInApps>(Kit.Obj("InApps"));
		// TestScrip's someString is set to "Doctor".
		Kit.With<TestScrip>(Kit.Obj("TestScrip")).someString = "Doctor";
	}

	static void Loading()
	{
		// The loading scene holds only a play button, which loads scene 2.
		Kit.Btn("PlayButton", Canvas().gameObject, () => Application.LoadLevel(2));
	}

	static void MainScene()
	{
		MenuManager canvas = Canvas();
		GameObject top = Top(canvas);
		// These two buttons have no listener, so pressing them runs nothing.
		Kit.Btn("ButtonMoreGames", top, null, -100, -220);
		Kit.Btn("BonusStarButton", top, null, 156.2f, -220);
		ShopManager shop = Shop(canvas);
		ShopButton(canvas, shop, -300, -220);
		GameObject offer = Kit.Img("SpecialOfferPopup", canvas.gameObject, 0, 0, false).gameObject;
		shop.specialOfferPriceHolder = Kit.Txt("SpecialOfferPrice", offer);
		// The special offer buys through the shop, with the special offer SKU.
		Kit.Btn("BuySpecialOffer", offer, () => shop.BuyInapp(ZenvirixAndroidInApps.specialOfferSku));
		Kit.Btn("CloseSpecialOffer", offer, () => canvas.ClosePopUpMenu(offer));
		Kit.Btn("SpecialOfferButton", canvas.gameObject, () => canvas.ShowPopUpMenu(offer), 0, -600);
		Banner(canvas);
		Kit.Btn("PlayButton", canvas.gameObject, () => Application.LoadLevel(3));
	}

	static void HospitalMenu()
	{
		MenuManager canvas = Canvas();
		GameObject top = Top(canvas);
		// Back returns to scene 2.
		Kit.Btn("BackButton", top, () => Application.LoadLevel(2), 100, -230);
		GameObject stars = Kit.Img("StarsNumberHolder", top, -180, -220).gameObject;
		ShopButton(canvas, Shop(canvas), 300, -230);
		Banner(canvas);
		HospitalSelectManager manager = Kit.With<HospitalSelectManager>(Kit.Obj("HospitalSelectManager"));
		manager.numberOfStarsText = Kit.Txt("StarsNumber", stars);
		for (int i = 1; i <= 8; i++)
		{
			// Each lambda captures its own copy of i, so World3 selects 3. The worlds sit at y 700
			// - 180i, from 520 for World1 down to -740 for World8.
			int hospital = i;
			GameObject world = Kit.Btn("World" + i, canvas.gameObject, () => manager.SelectHospital(hospital), 0, 700 - i * 180).gameObject;
			// Layout per world: child 0 is Frame, with Picture at 0 and Lock at 1, and child 1 is
			// LockCover. HospitalSelectManager reaches the locks by these indices.
			GameObject frame = Kit.Img("Frame", world).gameObject;
			Kit.Img("Picture", frame);
			Kit.Img("Lock", frame, 0, 0, false);
			Kit.Img("LockCover", world, 0, 0, false);
		}
	}

	// "Canvas" with its MenuManager and the popups it fills.
	public static MenuManager Canvas()
	{
		MenuManager menu = Kit.With<MenuManager>(Kit.Obj("Canvas"));
		GameObject canvas = menu.gameObject;
		// Top sits at half the screen height, so a height of 1920 puts it at y 960.
		Kit.Obj("Top", canvas, 0, Screen.height / 2);
		menu.popUpMessage = Kit.Img("PopUpMessage", canvas, 0, 0, false).gameObject;
		menu.popUpMessageTitle = Kit.Txt("PopUpMessageTitle", menu.popUpMessage);
		menu.popUpMessageText = Kit.Txt("PopUpMessageText", menu.popUpMessage);
		Kit.Btn("ClosePopUpMessage", menu.popUpMessage, () => menu.ClosePopUpMenu(menu.popUpMessage));
		menu.exitPopUp = Kit.Img("ExitPopUp", canvas, 0, 0, false).gameObject;
		Kit.Btn("CloseExitPopUp", menu.exitPopUp, () => menu.ClosePopUpMenu(menu.exitPopUp));
		return menu;
	}

	// The anchor at the screen's top edge; the top buttons sit under it.
	public static GameObject Top(MenuManager canvas)
	{
		// Looks among the canvas's children for "Top", which only Canvas creates.
		return canvas.transform.Find("Top").gameObject;
	}

	public static void Banner(MenuManager canvas)
	{
		// The banner sits 75 above the bottom edge: with height 1920, at y -885.
		Kit.With<ZenvirixBanner>(Kit.Img("ZenvirixBanner", canvas.gameObject, 0, -Screen.height / 2 + 75).gameObject);
	}

	// "ShopManager" with the shop popup: a buy button a product, each with its price, bought frame
	// and cover, the popups shown after a purchase and the shop's native ad.
	public static ShopManager Shop(MenuManager canvas)
	{
		ShopManager shop = Kit.With<ShopManager>(Kit.Obj("ShopManager"));
		GameObject panel = Kit.Img("ShopPopUp", canvas.gameObject, 0, 0, false).gameObject;
		shop.shopPopUpPanel = panel;
		Kit.Btn("CloseShop", panel, () => canvas.ClosePopUpMenu(panel));
		// The four products sit at y -300, -100, 100 and 300. Each returns its price text and
		// hands back its bought frame and cover through the out fields.
		shop.removeAdsPriceHolder = Product(shop, panel, "BuyRemoveAds", ZenvirixAndroidInApps.removeAdsSku, -300, out shop.removeAdsBoughtFrame, out shop.removeAdsBoughtPriceCover);
		shop.hospital2PriceHolder = Product(shop, panel, "BuyHospital2", ZenvirixAndroidInApps.hospital2Sku, -100, out shop.hospital2BoughtFrame, out shop.hospital2BoughtPriceCover);
		shop.hospital2and3PriceHolder = Product(shop, panel, "BuyHospitals23", ZenvirixAndroidInApps.hospital23Sku, 100, out shop.hospital2and3BoughtFrame, out shop.hospital2and3BoughtPriceCover);
		shop.allInappsPriceHolder = Product(shop, panel, "BuyAllInapps", ZenvirixAndroidInApps.allInappsSku, 300, out shop.allInappsBoughtFrame, out shop.allInappsBoughtPriceCover);
		shop.removeAdsBoughtPopup = BoughtPopup(canvas, "RemoveAdsBoughtPopup");
		shop.hospital2BoughtPopup = BoughtPopup(canvas, "Hospital2BoughtPopup");
		shop.hospital23BoughtPopup = BoughtPopup(canvas, "Hospitals23BoughtPopup");
		shop.allInappsBoughtPopup = BoughtPopup(canvas, "AllInappsBoughtPopup");
		shop.nativeAdHolder = NativeAd("ShopNativeAd", panel);
		return shop;
	}

	// The button that opens the shop, with its native ad.
	public static Button ShopButton(MenuManager canvas, ShopManager shop, float x, float y)
	{
		return Kit.Btn("ShopButton", Top(canvas), () => { canvas.ShowPopUpMenu(shop.shopPopUpPanel); shop.ShowNativeAds(); }, x, y);
	}

	static Text Product(ShopManager shop, GameObject panel, string name, string sku, float y, out Image frame, out GameObject cover)
	{
		// The lambda captures sku, so each button buys its own product.
		GameObject button = Kit.Btn(name, panel, () => shop.BuyInapp(sku), 0, y).gameObject;
		frame = Kit.Img("BoughtFrame", button);
		// The frame object is active but its image is disabled, so Screen prints it as [hidden].
		// The cover object starts inactive.
		frame.enabled = false;
		cover = Kit.Img("BoughtCover", button, 0, 0, false).gameObject;
		return Kit.Txt("Price", button);
	}

	static GameObject BoughtPopup(MenuManager canvas, string name)
	{
		GameObject popup = Kit.Img(name, canvas.gameObject, 0, 0, false).gameObject;
		Kit.Btn("Close" + name, popup, () => canvas.ClosePopUpMenu(popup));
		return popup;
	}

	// A NativeAd-tagged holder of the native-ad SDK's script and the ad it shows.
	public static GameObject NativeAd(string name, GameObject parent)
	{
		GameObject holder = Kit.Obj(name, parent);
		// The holder is tagged NativeAd, and the ad object it shows starts inactive.
		holder.tag = "NativeAd";
		Kit.With<NativeAdTest>(holder).adObject = Kit.Img(name + "Ad", holder, 0, 0, false).gameObject;
		return holder;
	}
}
