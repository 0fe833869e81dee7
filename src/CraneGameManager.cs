/*
 * A MiniGame that only changes the sound played for a piece, to the crane sound.
 */
using UnityEngine;

public class CraneGameManager : MiniGame
{
	protected override void PlayPieceSound()
	{
		SoundManager.Instance.PlayCraneSound();
	}
}
