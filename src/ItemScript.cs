/*
 * ActivateItem copies this object's UI Image sprite into LevelManager's clickedPlasterImage.
 */
using UnityEngine;

public class ItemScript : MonoBehaviour {

	public int itemIndex;


	public void ActivateItem()
	{
		LevelManager.levelManager.clickedPlasterImage = GetComponent<UnityEngine.UI.Image>().sprite;
	}
}
