/*
 * After StartShawingWoundsGame counts targetsHolder's children, each child this item touches is
 * hidden and adds 1/count to the progress bar. For example, 5 patches give 0.2 each.
 */
using UnityEngine;

//shaver removes hair patches, tick bottle removes ticks
public class ShawingItem : MonoBehaviour
{
	public GameObject targetsHolder;

	int numberOfTargets;
	bool gameStarted;

	public void StartShawingWoundsGame()
	{
		LevelManager.levelManager.itemsProgressbar.SetActive(true);
		numberOfTargets = targetsHolder.transform.childCount;
		gameStarted = true;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (gameStarted && coll.transform.parent == targetsHolder.transform)
		{
			// Hiding the target stops further triggers from it, so it counts once; because it
			// stays a child, the count taken at start still matches.
			coll.gameObject.SetActive(false);
			if (gameObject.name == "ShawingItem")
			{
				SoundManager.Instance.PlayShavingSound();
			}
			else
			{
				SoundManager.Instance.PlayTickRemoveSound();
			}
			LevelManager.levelManager.FillProgressBarForAmount(1f / numberOfTargets);
		}
	}
}
