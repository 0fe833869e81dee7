using UnityEngine;

public class ItemScript : MonoBehaviour {

	public int itemIndex;


	public void ActivateItem()
	{
	}
}
