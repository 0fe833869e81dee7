using UnityEngine;
using System.Collections;

public class TeethManager : MonoBehaviour
{
	public GameObject[] pieces;

	int piecesLeft;

	public void StartTeethGame()
	{
		piecesLeft = pieces.Length;
		for (int i = 0; i < pieces.Length; i++)
		{
			pieces[i].SetActive(true);
		}
	}

	public void PieceTapped(GameObject piece)
	{
		piece.SetActive(false);
		SoundManager.Instance.PlayTeethDrillSound();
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
