/*
 * Finishes the item on its first touch with the BrokenBone collider; SetStartPosition returns it
 * to its drag start and re-arms that check.
 */
using UnityEngine;

public class Rendgen : MonoBehaviour
{
	bool boneFound;

	public void SetStartPosition()
	{
		transform.position = GetComponent<ItemDragScritp>().startPosition;
		boneFound = false;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (!boneFound && coll.name == "BrokenBone")
		{
			boneFound = true;
			SoundManager.Instance.PlayBrokenBoneFoundSound();
			LevelManager.levelManager.FinishedUsingItem();
		}
	}
}
