/*
 * A three-piece mini-game that plays the bone sound per piece and shows its progress in the fill
 * of the bones progress bar.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonePuzzleManager : MiniGame
{
	public override void StartGame()
	{
		base.StartGame();
		LevelManager.levelManager.bonesGameProgressBar.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
	}

	public override void PieceTapped(GameObject piece)
	{
		base.PieceTapped(piece);
		// The fill is the share of pieces no longer left: with 3 pieces and piecesLeft 1, it is 1
		// - 1/3 ≈ 0.67.
		LevelManager.levelManager.bonesGameProgressBar.transform.GetChild(0).GetComponent<Image>().fillAmount = 1f - (float)piecesLeft / pieces.Length;
	}

	protected override void PlayPieceSound()
	{
		SoundManager.Instance.PlayBoneMatchedSound();
	}
}
