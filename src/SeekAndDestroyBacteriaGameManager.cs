/*
 * A MiniGame whose tapped pieces play the bacteria kill sound.
 */
using UnityEngine;

public class SeekAndDestroyBacteriaGameManager : MiniGame
{
	protected override void PlayPieceSound()
	{
		SoundManager.Instance.PlayBacteriaKillSound();
	}
}
