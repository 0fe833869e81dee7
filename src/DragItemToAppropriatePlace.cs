/*
 * Moves a dragged item onto one of its target objects and reports the result to LevelManager.
 * Start runs a setup coroutine that shows or hides the shared progress bar, then turns on the
 * BoxCollider2D of each target. When the item's trigger meets a target, OnTriggerEnter2D counts
 * the hit and switches off that target's collider. It then glides the item onto the target and
 * plays sounds and animations based on the item's name. A delayed coroutine then either fills the
 * progress bar or calls FinishedUsingItem. The object named "Needle" takes a separate path: it
 * renames the wound it touches and hands that wound to LevelManager.
 */
using UnityEngine;
using System.Collections;

public class DragItemToAppropriatePlace : MonoBehaviour 
{

	/// <summary>
	/// Set to 0 by the setup coroutine and raised once per accepted target hit.
	/// </summary>
	public int objectsSuccessfullyDragged;
	public GameObject[] placesToDragItem;

	/// <summary>
	/// When true, a drop ends the item's use through FinishedUsingItem instead of adding to the
	/// progress bar.
	/// </summary>
	public bool justDropItem;
	
	// Use this for initialization
	void Start () 
	{
		StartDraggAndDropGame();
	}
	
	public void StartDraggAndDropGame()
	{
		StartCoroutine(StartDragAndDropGameCoroutine());
	}
	
	IEnumerator StartDragAndDropGameCoroutine()
	{

		// Items with these five names hide the progress bar; every other item shows it, starting
		// empty.
		if(gameObject.name!="CottonPiece" && gameObject.name!="Vakcine" && gameObject.name!="Spoon" && gameObject.name!="IceBag" && gameObject.name!="BandageItem")
		{
			LevelManager.levelManager.itemsProgressbar.SetActive(true);
			LevelManager.levelManager.itemsProgressbar.GetComponent<UnityEngine.UI.Image>().fillAmount=0;
		}else
		{
			LevelManager.levelManager.itemsProgressbar.SetActive(false);
		}

		// Only the Needle is moved, to the ItemDragScritp start position with z forced to 20.
		if(gameObject.name == "Needle")
		{
			Vector3 changedPosition=GetComponent<ItemDragScritp>().startPosition;
			changedPosition.z=20;
			transform.position = changedPosition;
		}
		// The reset and collider enabling happen 0.2 seconds after the start of setup.
		yield return new WaitForSeconds (0.2f);
		objectsSuccessfullyDragged=0;
		
		if(placesToDragItem.Length>0)
		{
			for(int i=0; i<placesToDragItem.Length; i++)
			{
				// Null entries are skipped here, so the array may contain gaps.
				if(placesToDragItem[i] != null)
				{
					placesToDragItem[i].GetComponent<BoxCollider2D>().enabled = true;
				}
			}
		}
		
	}

	/// <summary>
	/// Compares by reference; an empty array always returns false.
	/// </summary>
	public bool IsElementInArray(GameObject element)
	{
		for(int i=0; i<placesToDragItem.Length; i++)
		{
			if(element == placesToDragItem[i]) return true;
		}
		return false;
	}
	
	void OnTriggerEnter2D(Collider2D coll)
	{

		// The Needle is left out here even when it overlaps a target, so it never counts toward
		// objectsSuccessfullyDragged.
		if(IsElementInArray(coll.gameObject) && this.name != "Needle")
		{
			objectsSuccessfullyDragged++;
			StartCoroutine(WaitUntilFinishedUsingItem());
			GetComponent<ItemDragScritp>().draggingSpeed=0;
			StartCoroutine(GoToAppropriatePosition(coll.transform.position));

			if(gameObject.name == "Vakcine")
			{
				// The named branches below use placesToDragItem[0], so these items need at least
				// one target.
				placesToDragItem[0].GetComponent<UnityEngine.UI.Image>().enabled = false;
				SoundManager.Instance.PlayVakcineSound();
				GetComponent<Animator>().Play("VakcineShot", 0, 0.0f);

			}else if(gameObject.name == "BandageItem")
			{
				SoundManager.Instance.PlayBandageSound();

				LevelManager.levelManager.patient.GetComponent<Patient>().bandageImageHolder.GetComponent<Animator>().Play("BandageImageShow", 0, 0.0f);

				LevelManager.levelManager.patient.GetComponent<Patient>().bandagePlace.GetComponent<UnityEngine.UI.Image>().enabled = false;
				
				StartCoroutine(TurnOffBandageSound());
			}
			else if(gameObject.name == "IceBag")
			{
				placesToDragItem[0].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
				SoundManager.Instance.PlayIceBagSound();

			}else if(gameObject.name == "CottonPiece")
			{
				placesToDragItem[0].transform.GetChild(0).GetComponent<UnityEngine.UI.Image>().enabled = false;
				transform.SetParent(placesToDragItem[0].transform);
			}
			// Switching off the hit collider stops the same target from triggering again, so each
			// target counts at most once.
			coll.enabled=false;
		}else if(gameObject.name == "Needle" && coll.name == "ShawingWound")
		{
			// After the rename, the same collider no longer matches "ShawingWound", so the Needle
			// handles each wound only once.
			coll.name = "ShawedWound";


			SoundManager.Instance.characterKuka.Play();

			LevelManager.levelManager.woundForSewing = coll.gameObject;
			LevelManager.levelManager.FinishedUsingItem();
			GetComponent<ItemDragScritp>().isHoldingItem=false;
		}
	}

	IEnumerator TurnOffBandageSound()
	{
		yield return new WaitForSeconds(0.7f);
		SoundManager.Instance.StopBandageSound();
	}
	
	/// <summary>
	/// Disables ItemDragScritp first so input cannot move the item while it glides; nothing here
	/// turns it back on.
	/// </summary>
	IEnumerator GoToAppropriatePosition(Vector3 target)
	{
		GetComponent<ItemDragScritp>().enabled = false;

		while(Vector2.Distance(transform.position,target) > 0.02f)
		{
			// Each step covers 15 * deltaTime of the remaining gap; at deltaTime 0.02 that is 30%.
			// Vector2.Lerp drops z to 0 until the final snap.
			transform.position = Vector2.Lerp(transform.position,target, 15 * Time.deltaTime);
			yield return new WaitForSeconds(0.02f);
		}
		// The loop stops within 0.02 units in x and y, so this snap sets the exact target,
		// including its z.
		transform.position = target;
		

		// The sparkle keeps its own z and takes only the target's x and y.
		LevelManager.levelManager.sparcleParticle.transform.position = new Vector3(target.x, target.y, LevelManager.levelManager.sparcleParticle.transform.position.z);
		LevelManager.levelManager.sparcleParticle.GetComponent<ParticleSystem>().Play();
	}
	
	IEnumerator WaitUntilFinishedUsingItem()
	{
		if(gameObject.name == "Spoon")
		{

			SoundManager.Instance.PlaySyrupSound();

			GetComponent<Animator>().Play("GiveSirup", 0, 0.0f);
			LevelManager.levelManager.patient.GetComponent<Patient>().mouth.GetComponent<Animator>().Play("MouthSwallow", 0, 0.0f);
		}
		// Every item waits 0.7 seconds here; the Vakcine waits 1.4 more, 2.1 seconds in total.
		yield return new WaitForSeconds (0.7f);
		if(gameObject.name == "Vakcine" )
		{

			yield return new WaitForSeconds(1.4f);
		}
		if(gameObject.name == "IceBag")
		{
			placesToDragItem[0].GetComponent<UnityEngine.UI.Image>().enabled = false;

		}
		if(!justDropItem)
		{
			// Each target adds an equal share: with 4 targets, each drop adds 0.25, and four drops
			// fill the bar to 1.
			LevelManager.levelManager.FillProgressBarForAmount(1f/placesToDragItem.Length);
		}else
		{
			LevelManager.levelManager.FinishedUsingItem();
		}
	}
}
