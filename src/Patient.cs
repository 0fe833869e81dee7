/*
 * Holds a patient's body parts, item holders and items as scene references, plus a list of mission
 * items, and drives the patient's own Animator. On arrival the patient renames itself, moves to a
 * fixed spot, takes LevelManager's patient slot, has the next patient seated and re-enables both
 * play buttons; on leaving, it plays the leave animation and destroys itself a second later.
 */
using UnityEngine;
using System.Collections.Generic;

public class Patient : MonoBehaviour
{
	//body parts
	public GameObject mouth;
	public GameObject nose;
	public GameObject forhead;
	public GameObject injuryImage;
	public GameObject notAnimatedObjectsHolder;
	public GameObject highfiveHand;
	public GameObject removedThorns;
	public GameObject removedCreatures;
	public GameObject thermometerProgressBar;
	public GameObject bandageImageHolder;
	public GameObject bandagePlace;

	//holders of the items and their targets
	public GameObject shawingHolder;
	public GameObject pinceteThornsHolder;
	public GameObject eyeDropsHolder;
	public GameObject cottonHolder;
	public GameObject thermometerHolder;
	public GameObject noseDropsHolder;
	public GameObject sirupHolder;
	public GameObject tickRemoveHolder;
	public GameObject cremeHolder;
	public GameObject earLampHolder;
	public GameObject mouthSprayHolder;
	public GameObject removeCreaturesHolder;
	public GameObject vakcineHolder;
	public GameObject needleHolder;
	public GameObject alcoholCottonHolder;
	public GameObject ultrasoundHolder;
	public GameObject cottonStickHolder;
	public GameObject bandageHolder;

	//items
	public GameObject thermometerItem;
	public GameObject iceBag;
	public GameObject noseDropsBottle;
	public GameObject spoon;
	public GameObject pincetteItem;
	public GameObject tickRemovalBottle;
	public GameObject cremeItem;
	public GameObject cottonStickItem;
	public GameObject earLamp;
	public GameObject cottonPieceItem;
	public GameObject mouthSpray;
	public GameObject clampItem;
	public GameObject vakcineItem;
	public GameObject shawingItem;
	public GameObject alcoholCotonItem;
	public GameObject needleItem;
	public GameObject ultraSoundItem;
	public GameObject bandageItem;

	/// <summary>
	/// Starts as an empty list, so it is never null even when nothing adds to it.
	/// </summary>
	public List<GameObject> characterMissionItems = new List<GameObject>();

	public void CharacterHappy()
	{
		// Playing on layer 0 from normalized time 0 restarts the state from its beginning, even if
		// it is already playing.
		GetComponent<Animator>().Play("CharacterHappy", 0, 0);
	}

	public void CharacterFinishedLeave()
	{
		GetComponent<Animator>().Play("CharacterLeave", 0, 0);
		// The one-second delay lets the leave animation run before the object is removed.
		Destroy(gameObject, 1f);
	}

	public void CharacterComingToOrdination()
	{
		// Name, position and the LevelManager patient slot are all set before SeatNextPatient
		// runs, so by then the slot already holds this object.
		gameObject.name = "Patient";
		// A fixed spot in the parent's local space, whatever position the patient had before.
		transform.localPosition = new Vector3(-17, -66, 0);
		LevelManager.levelManager.patient = gameObject;
		LevelManager.levelManager.SeatNextPatient();
		//the high five disabled them until the next patient is seated
		LevelManager.levelManager.playPatientButton1.enabled = true;
		LevelManager.levelManager.playPatientButton2.enabled = true;
	}
}
