/*
 * Finishes a held tool's step when it touches its target. HoldingItemStartGame shows the items bar
 * and arms the tool. The first trigger contact with target then disarms it, plays a sound picked
 * by the object's name and fills the bar by 1. Contacts before arming, or with other colliders, do
 * nothing.
 */
using UnityEngine;

public class HoldingItemOverItem : MonoBehaviour
{
	public GameObject target;

	bool gameStarted;

	public void HoldingItemStartGame()
	{
		LevelManager.levelManager.itemsProgressbar.SetActive(true);
		gameStarted = true;
	}

	void OnTriggerEnter2D(Collider2D coll)
	{
		if (gameStarted && coll.gameObject == target)
		{
			gameStarted = false;
			switch (gameObject.name)
			{
				case "EyeDropsBottle":
				case "NoseDropsBottle":
					SoundManager.Instance.PlayNoseDropsSound();
					break;
				case "AlcoholCoton":
				case "CottonStickItem":
					SoundManager.Instance.PlayRubbingSound();
					break;
				case "EarLamp":
					SoundManager.Instance.PlayTurnOnLampSound();
					break;
				case "UltraSound":
					SoundManager.Instance.PlayUltrasoundSound();
					break;
				case "MouthSpray":
					SoundManager.Instance.PlaySpraySound();
					break;
				case "Creme":
					SoundManager.Instance.PlayCremeSound();
					break;
			}
			LevelManager.levelManager.FillProgressBarForAmount(1f);
		}
	}
}
