/*
 * Treatment tests that seat a patient through Clinic, play it with touches, drags, presses and
 * waits, and then check the state the game is left in: the high-five hand, the mission index and
 * the current menu. LevelManager and the current Patient are read through the static Clinic after
 * each step. The "engine" collection, together with the harness's disabled test parallelization,
 * runs these tests one at a time over the shared static engine state.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[Collection("engine")]
public class MiniGameTests
{
	/// <summary>
	/// Both are expression-bodied, so each read asks Clinic again and sees the scene the latest
	/// command left.
	/// </summary>
	static LevelManager Lm => Clinic.Lm;
	static Patient Current => Clinic.Current;

	// Groups 2, 3, 4 and 6; the sewing (5), x-ray (7) and teeth (8) patients have their own tests.
	[Theory]
	[InlineData("EarLamp")]
	[InlineData("MouthMiniGame")]
	[InlineData("ClampItem")]
	[InlineData("UltraSound")]
	public void PatientOfTheGroupIsTreatedToTheHighFive(string first)
	{
		Clinic.Seat(first);
		Clinic.Treat(first);
		Assert.True(Current.highfiveHand.activeSelf);
		// After the last treatment step the mission index stays on the last item (Count - 1) and
		// does not move past it.
		Assert.Equal(Current.characterMissionItems.Count - 1, Lm.currentMissionItemIndex);
		Assert.Same(Lm.doctorMenu, Lm.menuManager.currentMenu);
	}

	[Fact]
	public void SewingPatientSewsOneWoundAtEachNeedlePassThenGetsAPlaster()
	{
		Clinic.Seat("ShawingItem");
		Assert.Equal(new[] { "ShawingItem", "AlcoholCoton", "Needle", "SewingWound", "Needle", "SewingWound", "PlastersScrollRect" },
			Current.characterMissionItems.Select(item => item.name));
		// The wounds are collected before play, by collider and by the name ShawingWound. Sewing
		// renames a wound to ShawedWound, so this array is what keeps hold of each wound for the
		// later checks.
		GameObject[] wounds = Current.needleHolder.GetComponentsInChildren<BoxCollider2D>().Select(c => c.gameObject).Where(g => g.name == "ShawingWound").ToArray();
		Clinic.Play("press PlayPatient1", "wait 1", "drag ShawingItem Hair1", "wait 1", "drag ShawingItem Hair2", "wait 3",
			"drag AlcoholCoton AlcoholTarget", "wait 3");
		// There is one pass for each Needle/SewingWound pair in the mission list. Pass 0 expects
		// wounds[0] to be chosen and one ShawingWound left; pass 1 expects wounds[1] and none
		// left.
		for (int pass = 0; pass < 2; pass++)
		{
			Clinic.Play("drag Needle ShawingWound");
			Assert.Equal("ShawedWound", wounds[pass].name);
			Assert.Same(wounds[pass], Lm.woundForSewing);
			Assert.Equal(1 - pass, wounds.Count(w => w.name == "ShawingWound"));
			Harness.Do("wait 1");
			Assert.Same(Lm.sewingWoundGame, Lm.menuManager.currentMenu);
			Clinic.Play("press Stitch1", "press Stitch2", "press Stitch3", "wait 1");
			// The count of wounds showing the fixed sprite grows by one each pass, 1 and then 2,
			// once the three stitches are pressed.
			Assert.Equal(pass + 1, wounds.Count(w => w.GetComponent<Image>().sprite == Lm.fixedThornAndWoundSprite));
			Assert.Same(Lm.doctorMenu, Lm.menuManager.currentMenu);
		}
		Assert.True(Lm.plastersScrollRect.activeSelf);
		Clinic.Play("press Plaster1", "drag Plaster(Clone) PlasterPlace", "wait 4");
		Assert.True(Current.highfiveHand.activeSelf);
	}

	[Fact]
	public void MiniGameEndsOnlyAfterItsLastPieceAndStartsAgainWithEveryPiece()
	{
		Clinic.Seat("TeethGame");
		// Two of the three teeth leave the mini-game open with no high five; only the third starts
		// the transition animation.
		Clinic.Play("press PlayPatient1", "wait 1", "press Tooth1", "press Tooth2", "wait 3");
		Assert.Same(Lm.teethGame, Lm.menuManager.currentMenu);
		Assert.False(Current.highfiveHand.activeSelf);
		Clinic.Play("press Tooth3");
		Assert.Equal("TransitionAnimation", Lm.transitionAnimationHolder.GetComponent<Animator>().CurrentState);
		Harness.Do("wait 1");
		Assert.Same(Lm.doctorMenu, Lm.menuManager.currentMenu);
		Assert.True(Current.highfiveHand.activeSelf);
		TeethManager teeth = Lm.teethGame.GetComponent<TeethManager>();
		// Restarting the game has to make every piece active again, including the ones already
		// done.
		teeth.StartTeethGame();
		Assert.All(teeth.pieces, piece => Assert.True(piece.activeSelf));
	}

	[Fact]
	public void XRayFindsTheBrokenBoneAndEachMatchedBoneFillsTheBonesBar()
	{
		Clinic.Seat("Rendgen");
		Clinic.Play("press PlayPatient1", "wait 1", "drag Rendgen BandagePlace");
		// Dragging the x-ray onto the bandage place does not advance the mission, so the index
		// stays 0.
		Assert.Equal(0, Lm.currentMissionItemIndex);
		Vector3 start = Lm.rendgenItem.transform.position;
		// The item is moved to the origin so the check shows that SetStartPosition puts back the
		// position recorded before.
		Lm.rendgenItem.transform.position = Vector3.zero;
		Lm.rendgenItem.GetComponent<Rendgen>().SetStartPosition();
		Assert.Equal(start, Lm.rendgenItem.transform.position);
		Clinic.Play("drag Rendgen BrokenBone");
		Assert.True(SoundManager.Instance.brokenBoneFound.isPlaying);
		Harness.Do("wait 1");
		Image bar = Lm.bonesGameProgressBar.transform.GetChild(0).GetComponent<Image>();
		// Each bone adds a third to the bar, giving 1/3, 2/3 and then 1, compared to three decimal
		// places.
		for (int bone = 1; bone <= 3; bone++)
		{
			Clinic.Play("press Bone" + bone);
			Assert.Equal(bone / 3f, bar.fillAmount, 3);
		}
		Clinic.Play("wait 1", "drag BandageItem BandagePlace");
		Assert.Equal("BandageImageShow", Current.bandageImageHolder.GetComponent<Animator>().CurrentState);
		// Once the bandage is on, the bandage place's image is switched off.
		Assert.False(Current.bandagePlace.GetComponent<Image>().enabled);
		Harness.Do("wait 4");
		Assert.True(Current.highfiveHand.activeSelf);
	}

	[Fact]
	public void PlasterIsMadeOnlyFromAPickedImageAndATapOnNothingClearsThePick()
	{
		Harness.Start();
		Harness.ToScene(4);
		// With no plaster image picked, CreatePlaster makes no Plaster(Clone).
		Lm.CreatePlaster();
		Assert.Null(Engine.FindAny("Plaster(Clone)"));
		ItemScript plate = Lm.plastersPlateHolder.transform.GetChild(0).GetComponent<ItemScript>();
		plate.ActivateItem();
		Assert.Same(plate.GetComponent<Image>().sprite, Lm.clickedPlasterImage);
		// A touch and release at (900, 100), a tap on nothing, has to clear the picked image.
		Harness.Do("touch 900 100", "release");
		Assert.Null(Lm.clickedPlasterImage);
		Lm.CreatePlaster();
		Assert.Null(Engine.FindAny("Plaster(Clone)"));
		plate.ActivateItem();
		Lm.CreatePlaster();
		// A plaster made from a pick carries the plate's sprite and uses up the pick, so
		// clickedPlasterImage is null again.
		Assert.Same(plate.GetComponent<Image>().sprite, Engine.FindAny("Plaster(Clone)").GetComponent<Image>().sprite);
		Assert.Null(Lm.clickedPlasterImage);
	}
}
