/*
 * A MiniGame started through StartTeethGame that plays a drill sound for each tapped piece.
 */
using UnityEngine;

public class TeethManager : MiniGame
{
	public void StartTeethGame()
	{
		StartGame();
	}

	protected override void PlayPieceSound()
	{
		SoundManager.Instance.PlayTeethDrillSound();
	}
}
