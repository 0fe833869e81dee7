using UnityEngine;
using UnityEngine.UI;

// The game's own banner on the top of the screen: only its image is shown or hidden, the object
// stays active so that it can be found by name.
public class ZenvirixBanner : MonoBehaviour {

	public void ShowZenvirixBanner()
	{
		GetComponent<Image>().enabled = true;
	}

	public void HideZenvirixBanner()
	{
		GetComponent<Image>().enabled = false;
	}
}
