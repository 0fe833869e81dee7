/*
 * Bridges the game and the native Android billing: BuyInApp asks the current UnityPlayer activity
 * to buy a product, and the native side answers on InAppBought with "sku#status", where status "0"
 * means bought. Like ZenvirixCMS, the one persistent object is renamed after its type so the
 * native callbacks find it.
 */
using UnityEngine;

public class ZenvirixAndroidInApps : MonoBehaviour
{
	public const string removeAdsSku = "removeads";
	public const string hospital2Sku = "hospital2";
	public const string hospital23Sku = "hospitals23";
	public const string allInappsSku = "allinapps";
	public const string specialOfferSku = "specialoffer";

	// whether the device is online, asked from the native side
	public static bool internetOn;

	private static ZenvirixAndroidInApps instance;

	public static ZenvirixAndroidInApps Instance {
		get {
			if (instance == null) {
				instance = FindObjectOfType (typeof(ZenvirixAndroidInApps)) as ZenvirixAndroidInApps;
			}
			return instance;
		}
	}

	void Awake ()
	{
		this.gameObject.name = this.GetType ().Name;
		DontDestroyOnLoad (this.gameObject);
	}

	void Start ()
	{
		internetOn = ZenvirixCMS.Instance.IsInternetConnectionAvailable ();
	}

	void OnLevelWasLoaded ()
	{
		internetOn = ZenvirixCMS.Instance.IsInternetConnectionAvailable ();
	}

	public void BuyInApp (string sku)
	{
		try {
			using (var androidJClass = new AndroidJavaClass ("com.unity3d.player.UnityPlayer")) {
				using (var androidJOb = androidJClass.GetStatic<AndroidJavaObject> ("currentActivity")) {
					androidJOb.Call ("BuyInApp", sku);
				}
			}
		} catch {
			Debug.Log ("Error Contacting Android!");
		}
	}

	/**
	 * CALLBACK function with sku + "#" + status; status "0" is a purchase made
	 */
	public void InAppBought (string msg)
	{
		string[] msgSplitted = msg.Split ('#');
		string sku = msgSplitted [0];
		if (msgSplitted [1] != "0") {
			Debug.Log ("Inapp " + sku + " not bought");
			return;
		}
		switch (sku) {
		case removeAdsSku:
			ShopManager.shopManager.RemoveAdsBought (sku);
			break;
		case hospital2Sku:
			ShopManager.shopManager.Hospital2Bought (sku);
			break;
		case hospital23Sku:
			ShopManager.shopManager.Hospital23Bought (sku);
			break;
		case allInappsSku:
		case specialOfferSku:
			ShopManager.shopManager.AllInappsBought (sku);
			break;
		}
	}
}
