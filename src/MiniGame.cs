using UnityEngine;
using System.Collections;

//a mini-game menu of pieces the player taps; when the last one goes the patient's doctor menu comes back
public abstract class MiniGame : MonoBehaviour
{
	public GameObject[] pieces;

	protected int piecesLeft;

	public virtual void StartGame()
	{
		piecesLeft = pieces.Length;
		for (int i = 0; i < pieces.Length; i++)
		{
			pieces[i].SetActive(true);
		}
	}

	public virtual void PieceTapped(GameObject piece)
	{
		piece.SetActive(false);
		PlayPieceSound();
		piecesLeft--;
		if (piecesLeft == 0)
		{
			StartCoroutine(EndGame());
		}
	}

	protected abstract void PlayPieceSound();

	//the menu is hidden by ShowMenu, so the item is finished in the same step
	IEnumerator EndGame()
	{
		LevelManager.levelManager.transitionAnimationHolder.GetComponent<Animator>().Play("TransitionAnimation", 0, 0);
		yield return new WaitForSeconds(0.5f);
		LevelManager.levelManager.menuManager.ShowMenu(LevelManager.levelManager.doctorMenu);
		LevelManager.levelManager.FinishedUsingItem();
	}
}
