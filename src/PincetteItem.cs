/*
 * After StartPinceteAndThornsGame counts the targets, each target this item touches moves under
 * removedHolder and adds one share to the progress bar, so removing them all adds 1 in total.
 */
using UnityEngine;

//pincette pulls thorns, clamp catches creatures
public class PincetteItem : MonoBehaviour
{
	public GameObject targetsHolder;
	public GameObject removedHolder;

	int numberOfTargets;
	bool gameStarted;

	public void StartPinceteAndThornsGame()
	{
		LevelManager.levelManager.itemsProgressbar.SetActive(true);
		// Counted once here, because removed targets leave this holder. For example, with 4 thorns
		// each removal adds 1/4 = 0.25.
		numberOfTargets = targetsHolder.transform.childCount;
		gameStarted = true;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		// A target counts only once: after it is moved out of targetsHolder, this check fails on
		// later touches.
		if (gameStarted && coll.transform.parent == targetsHolder.transform)
		{
			coll.transform.SetParent(removedHolder.transform);
			coll.transform.localPosition = Vector3.zero;
			// Any object not named exactly PincetteItem plays the snake sound.
			if (gameObject.name == "PincetteItem")
			{
				SoundManager.Instance.PlayThornPullSound();
			}
			else
			{
				SoundManager.Instance.PlaySnakeCaughtSound();
			}
			LevelManager.levelManager.FillProgressBarForAmount(1f / numberOfTargets);
		}
	}
}
