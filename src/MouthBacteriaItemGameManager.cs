/*
 * A MiniGame whose tapped pieces play the bacteria jump sound.
 */
using UnityEngine;

public class MouthBacteriaItemGameManager : MiniGame
{
	protected override void PlayPieceSound()
	{
		SoundManager.Instance.PlayBacteriaJumpSound();
	}
}
