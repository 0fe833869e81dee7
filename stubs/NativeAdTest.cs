// Stand-in for the native-ad SDK's script: LoadAd starts a load that shows the ad object a moment
// later (once its holder is active), CancelLoading drops a pending load, HideNativeAd and
// HideBothAds hide the ad.
using UnityEngine;

public class NativeAdTest : MonoBehaviour
{
	public GameObject adObject;
	public bool loading;
	float loadStarted;

	public void LoadAd()
	{
		loading = true;
		loadStarted = Time.time;
	}

	public void CancelLoading()
	{
		loading = false;
	}

	public void HideNativeAd()
	{
		adObject.SetActive(false);
	}

	public void HideBothAds()
	{
		loading = false;
		adObject.SetActive(false);
	}

	void Update()
	{
		if (loading && Time.time - loadStarted >= 1f)
		{
			loading = false;
			adObject.SetActive(true);
		}
	}
}
