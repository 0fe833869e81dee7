/*
 * Switches between full-screen menus, keeping only currentMenu active, and opens or closes
 * pop-ups, setting popupOpened and playing an arrive or depart sound; the message pop-up gets its
 * title and text filled in before it opens.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenuManager : MonoBehaviour {

	public GameObject currentMenu;
	public GameObject popUpMessage;
	public Text popUpMessageTitle;
	public Text popUpMessageText;
	public GameObject exitPopUp;
	public bool popupOpened;

	public void ShowMenu(GameObject menu)
	{
		// When no menu has been shown yet, the new one is simply activated.
		if (currentMenu != null)
		{
			currentMenu.SetActive(false);
		}
		currentMenu = menu;
		menu.SetActive(true);
	}

	public void ShowPopUpMenu(GameObject popup)
	{
		popup.SetActive(true);
		popupOpened = true;
		SoundManager.Instance.PlayPopupArriveSound();
	}

	public void ClosePopUpMenu(GameObject popup)
	{
		popup.SetActive(false);
		popupOpened = false;
		SoundManager.Instance.PlayPopupDepartSound();
	}

	public void ShowPopUpMessage(string title, string text)
	{
		popUpMessageTitle.text = title;
		popUpMessageText.text = text;
		ShowPopUpMenu(popUpMessage);
	}

	public void ShowExitInterstitial()
	{
		ShowPopUpMenu(exitPopUp);
	}
}
