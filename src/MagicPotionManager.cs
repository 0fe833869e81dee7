/*
 * Each start puts every bottle back at its recorded position before the base start reactivates
 * them; a tapped bottle moves to the pot's pouring spot before the base MiniGame hides it.
 */
using UnityEngine;

public class MagicPotionManager : MiniGame
{
	public bool firstTimeStarted = true;

	Vector3[] startPositions;

	public override void StartGame()
	{
		if (firstTimeStarted)
		{
			// Positions are captured only while firstTimeStarted is true; otherwise the earlier
			// array is reused and must match pieces in length.
			startPositions = new Vector3[pieces.Length];
			for (int i = 0; i < pieces.Length; i++)
			{
				startPositions[i] = pieces[i].transform.position;
			}
		}
		for (int i = 0; i < pieces.Length; i++)
		{
			pieces[i].transform.position = startPositions[i];
		}
		base.StartGame();
	}

	public override void PieceTapped(GameObject piece)
	{
		//the bottle pours into the pot
		piece.transform.position = LevelManager.levelManager.potionPouringPosition.transform.position;
		base.PieceTapped(piece);
	}

	protected override void PlayPieceSound()
	{
		SoundManager.Instance.PlayLiquidPourSound();
	}
}
