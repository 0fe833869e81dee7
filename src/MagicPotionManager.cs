using UnityEngine;
using System.Collections;

public class MagicPotionManager : MonoBehaviour
{
	public GameObject[] pieces;
	public bool firstTimeStarted = true;

	Vector3[] startPositions;

	int piecesLeft;

	public void StartGame()
	{
		piecesLeft = pieces.Length;
		if (firstTimeStarted)
		{
			startPositions = new Vector3[pieces.Length];
			for (int i = 0; i < pieces.Length; i++)
			{
				startPositions[i] = pieces[i].transform.position;
			}
		}
		for (int i = 0; i < pieces.Length; i++)
		{
			pieces[i].transform.position = startPositions[i];
			pieces[i].SetActive(true);
		}
	}

	public void PieceTapped(GameObject piece)
	{
		//the bottle pours into the pot
		piece.transform.position = LevelManager.levelManager.potionPouringPosition.transform.position;
		piece.SetActive(false);
		SoundManager.Instance.PlayLiquidPourSound();
		piecesLeft--;
		if (piecesLeft == 0)
		{
			StartCoroutine(EndGame());
		}
	}

	//the menu is hidden by ShowMenu, so the item is finished in the same step
	IEnumerator EndGame()
	{
		LevelManager.levelManager.transitionAnimationHolder.GetComponent<Animator>().Play("TransitionAnimation", 0, 0);
		yield return new WaitForSeconds(0.5f);
		LevelManager.levelManager.menuManager.ShowMenu(LevelManager.levelManager.doctorMenu);
		LevelManager.levelManager.FinishedUsingItem();
	}
}
