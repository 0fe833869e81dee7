/*
 * A MiniGame whose last tapped piece, once the base call has counted it, also swaps the wound
 * image for the fixed sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class NeedleControls : MiniGame
{
	public override void PieceTapped(GameObject piece)
	{
		base.PieceTapped(piece);
		if (piecesLeft == 0)
		{
			LevelManager.levelManager.woundForSewing.GetComponent<Image>().sprite = LevelManager.levelManager.fixedThornAndWoundSprite;
		}
	}

	protected override void PlayPieceSound()
	{
		SoundManager.Instance.PlayWoundPatchedSound();
	}
}
