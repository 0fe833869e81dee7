/*
 * Plays scene 4, the treatment room, and checks patients, mission groups, stars, unlocks and ads.
 * Clinic.Seat reloads scene 4 under counted random seeds until the wanted group comes first. Play
 * checks that each object a command names is found before running it. Treat presses the first
 * patient and runs that group's commands. The tests read LevelManager's static instance between
 * steps, so they share the "engine" collection with the other engine tests.
 */
using System.Collections.Generic;
using System.Linq;
using NativeAndroid;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Scene 4 as a player plays it: a waiting patient of a chosen mission group, and its treatment
// typed as the player's commands.
public static class Clinic
{
	public static LevelManager Lm => LevelManager.levelManager;
	public static Patient Current => Lm.patient.GetComponent<Patient>();

	// The commands that treat a patient, by its first mission item.
	public static readonly Dictionary<string, string[]> Treatments = new Dictionary<string, string[]>
	{
		["ThermometerItem"] = new[] { "drag ThermometerItem ThermometerTarget", "wait 2", "drag IceBag IceBagTarget", "wait 5",
			"drag NoseDropsBottle NoseTarget", "wait 5", "drag Spoon SpoonTarget", "wait 5" },
		["PincetteItem"] = new[] { "drag PincetteItem Thorn1", "wait 1", "drag PincetteItem Thorn2", "wait 1", "drag PincetteItem Thorn3", "wait 3",
			"drag TickRemovalBottle Tick1", "wait 1", "drag TickRemovalBottle Tick2", "wait 3", "drag Creme CremeTarget", "wait 3",
			"drag CottonStickItem CottonStickTarget", "wait 3" },
		["EarLamp"] = new[] { "drag EarLamp EarTarget", "wait 3", "press Bacteria1", "press Bacteria2", "press Bacteria3", "wait 1",
			"drag CottonPiece CottonPlace", "wait 4" },
		["MouthMiniGame"] = new[] { "press MouthBacteria1", "press MouthBacteria2", "press MouthBacteria3", "wait 1",
			"drag MouthSpray MouthSprayTarget", "wait 3" },
		["ClampItem"] = new[] { "drag ClampItem Creature1", "wait 1", "drag ClampItem Creature2", "wait 1", "drag ClampItem Creature3", "wait 3",
			"press Potion1", "press Potion2", "press Potion3", "wait 1", "drag Vakcine VakcinePlace", "wait 5" },
		["UltraSound"] = new[] { "drag UltraSound UltraSoundTarget", "wait 3", "press Toy1", "press Toy2", "press Toy3", "wait 1",
			"press Food1", "drag Food(Clone) FoodPlace", "wait 4" },
	};

	// Scene 4 of hospital 8, loaded again until the first waiting patient's first mission is `first`.
	public static Activity Seat(string first)
	{
		Activity activity = Harness.Start();
		Harness.ToScene(3);
		// Seeds count up from 0, so every run finds the same patient; the loop has no bound, so
		// first must name a group hospital 8 can draw.
		int seed = 0;
		do
		{
			GlobalVariables.selectedHospital = 8;
			Random.InitState(seed++);
			Application.LoadLevel(4);
			Engine.Step();
		}
		while (Current.characterMissionItems[0].name != first);
		return activity;
	}

	// Runs the commands; what each names must be on the screen when its turn comes.
	public static void Play(params string[] commands)
	{
		foreach (string command in commands)
		{
			string[] words = command.Split(' ');
			// A wait command's second word is a time, not an object, so only other commands have
			// their names checked. The check runs before the command, so a missing object fails
			// with the command in the message.
			for (int i = 1; i < words.Length && words[0] != "wait"; i++)
				Assert.True(GameObject.Find(words[i]) != null, words[i] + " is not on the screen for: " + command);
			Commands.Run(command);
		}
	}

	public static void Treat(string first)
	{
		Play("press PlayPatient1", "wait 1");
		// Each treatment drags or presses a group's items in order, with waits for each to finish.
		// Food(Clone) is the copy that pressing Food1 creates, so it can only be found from that
		// command on.
		Play(Treatments[first]);
	}
}

[Collection("engine")]
public class PatientTests
{
	static LevelManager Lm => Clinic.Lm;
	static Patient Current => Clinic.Current;

	[Fact]
	public void BothWaitingPatientsOfHospitalOneAreTreatedToTheHighFiveAndTheNextOneIsSeated()
	{
		Activity activity = Harness.Start();
		Harness.ToScene(4);
		// Hospital 1 draws from two groups and never repeats the last one, so two patients in a
		// row cover both first items.
		var groups = new HashSet<string>();
		for (int stars = 1; stars <= 2; stars++)
		{
			GameObject treated = Lm.patient, waiting = Lm.nextPatient;
			string first = Current.characterMissionItems[0].name;
			int items = Current.characterMissionItems.Count;
			groups.Add(first);
			activity.interstitialsShown.Clear();
			Clinic.Treat(first);
			// The fake Activity records one interstitial "9" per finished mission item, so their
			// count equals the patient's item count.
			Assert.Equal(Enumerable.Repeat("9", items), activity.interstitialsShown);
			Assert.True(Current.highfiveHand.activeSelf);
			Assert.Equal("CharacterHappy", treated.GetComponent<Animator>().CurrentState);

			// The high five adds one star, saved to StarsNumber, and ends with interstitial "2".
			// The treated patient is destroyed, and the waiting one moves to (-17,-66,0), is
			// renamed Patient and gets a fresh NextPatient behind it.
			Clinic.Play("press HighFive", "wait 5");
			Assert.Equal("2", activity.interstitialsShown.Last());
			Assert.Equal(stars, GlobalVariables.numberOfStars);
			Assert.Equal(stars, PlayerPrefs.GetInt("StarsNumber"));
			Assert.True(treated == null);
			Assert.Same(waiting, Lm.patient);
			Assert.Equal("Patient", waiting.name);
			Assert.Equal(new Vector3(-17, -66, 0), waiting.transform.localPosition);
			Assert.Equal("NextPatient", Lm.nextPatient.name);
			Assert.NotEmpty(Lm.nextPatient.GetComponent<Patient>().characterMissionItems);
		}
		Assert.Equal(new[] { "PincetteItem", "ThermometerItem" }, groups.OrderBy(g => g));
	}

	[Fact]
	public void EachHospitalDrawsFromItsRangeNeverTheLastGroupWithItsInjuryAndReception()
	{
		Harness.Start();
		Harness.ToScene(4);
		// range[h-1] is hospital h's group count; hospital 4, for example, must draw exactly
		// groups 0 to 5.
		int[] range = { 2, 3, 5, 6, 7, 8, 9, 10 };
		for (int hospital = 1; hospital <= 8; hospital++)
		{
			GlobalVariables.selectedHospital = hospital;
			var seen = new HashSet<int>();
			for (int i = 0; i < 80; i++)
			{
				// lastPlayedGame holds the previous draw's group, so reading it before and after
				// each draw proves no group repeats back to back.
				int last = GlobalVariables.lastPlayedGame;
				GameObject patient = Object.Instantiate(Lm.deceasedCharacters[0]);
				Lm.SetCharactersMissions(patient);
				int group = GlobalVariables.lastPlayedGame;
				Assert.InRange(group, 0, range[hospital - 1] - 1);
				Assert.NotEqual(last, group);
				Assert.Same(Lm.injuryImages[group], patient.GetComponent<Patient>().injuryImage.GetComponent<Image>().sprite);
				seen.Add(group);
				Object.Destroy(patient);
			}
			// One frame lets the destroyed copies go and the reception background follow the
			// selected hospital; 80 draws are expected to reach every group in range.
			Engine.Step();
			Assert.Equal(Enumerable.Range(0, range[hospital - 1]), seen.OrderBy(g => g));
			Assert.True(Lm.receptionBackgrounds[hospital - 1].activeSelf);
		}
	}

	[Fact]
	public void EachStarRequirementUnlocksItsHospitalOnceWithItsAnimationAndTheShopFrames()
	{
		Activity activity = Harness.Start();
		Harness.ToScene(4);
		PlayerPrefs.SetString("NemaReklama", "tacno");
		ShopManager shop = ShopManager.shopManager;
		Animator unlock = Lm.newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>();
		// These are the requirements for hospitals 2 to 8 plus 141, one past the last. Stars start
		// one short, so a single high five reaches each value exactly. NemaReklama is set so that
		// the 2-and-3 frame, which also needs remove-ads, can appear.
		int[] stars = { 5, 10, 25, 50, 75, 95, 140, 141 };
		for (int i = 0; i < stars.Length; i++)
		{
			GlobalVariables.numberOfStars = stars[i] - 1;
			GlobalVariables.patientsDone = 0;
			Clinic.Play("press PlayPatient1", "wait 1");
			Lm.HighFivePressed();
			Harness.Do("wait 5");
			Assert.Equal(stars[i], PlayerPrefs.GetInt("StarsNumber"));
			// Reaching a requirement plays the unlock animation while i is below 7; 141 unlocks
			// nothing, so the holder stays idle. For i = 2 (25 stars), hospitals 2 to 4 are
			// unlocked.
			Assert.Equal(i < 7 ? "NewHospitalUnlockedAnimation" : "NewHospitalIdleAnimation", unlock.CurrentState);
			for (int n = 2; n <= 8; n++)
				Assert.Equal(n <= i + 2, PlayerPrefs.GetString("OtkljucanaBolnica" + n) != "0");
			// The shop frames follow the unlocked hospitals: hospital 3 brings the hospital-2
			// frame, hospital 5 the 2-and-3 frame, and hospital 8 the all-in-apps frame.
			Assert.Equal(i >= 1, shop.hospital2BoughtFrame.enabled && shop.hospital2BoughtPriceCover.activeSelf);
			Assert.Equal(i >= 3, shop.hospital2and3BoughtFrame.enabled && shop.hospital2and3BoughtPriceCover.activeSelf);
			Assert.Equal(i >= 6, shop.allInappsBoughtFrame.enabled && !shop.allInappsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled);
		}
		// Each unlock's analytics event is sent once, though later high fives pass earlier
		// requirements again.
		for (int n = 2; n <= 8; n++)
			Assert.Single(activity.analytics, "StarsEvents#UnlockedHospital#" + n);
	}

	[Fact]
	public void NoInterstitialBetweenItemsOnceRemoveAdsWasBoughtInAnEarlierRun()
	{
		Activity activity = Harness.Start();
		// The preference is written before scene 4 loads, as an earlier run would leave it.
		PlayerPrefs.SetString("NemaReklama", "tacno");
		Harness.ToScene(4);
		Clinic.Treat(Current.characterMissionItems[0].name);
		Assert.True(Current.highfiveHand.activeSelf);
		Assert.DoesNotContain("9", activity.interstitialsShown);
	}

	// Every third patient: the bonus star popup when a video is ready; null is a device without ads.
	[Theory]
	[InlineData("WatchVideo", 2, 3)]
	[InlineData("NoThanks", 1, 3)]
	[InlineData(null, 1, 2)]
	public void EveryThirdPatientOffersABonusStarForAVideo(string answer, int stars, int patientsDone)
	{
		Activity activity = Harness.Start();
		Harness.ToScene(4);
		activity.adsAvailable = answer != null;
		// patientsDone starts at 2, so this patient is the third. Watching the video adds a second
		// star, and declining still counts the patient. With ads off, no popup appears and
		// patientsDone stays at 2.
		GlobalVariables.patientsDone = 2;
		GameObject waiting = Lm.nextPatient;
		Clinic.Play("press PlayPatient1", "wait 1");
		Lm.HighFivePressed();
		// The popup appears about two seconds after the high five.
		Harness.Do("wait 2.1");
		Assert.Equal(answer != null, Lm.bonusStarPopup.activeSelf);
		if (answer != null)
			Clinic.Play("press " + answer);
		Harness.Do("wait 5");
		Assert.False(Lm.bonusStarPopup.activeSelf);
		Assert.Equal(stars, GlobalVariables.numberOfStars);
		Assert.Equal(patientsDone, GlobalVariables.patientsDone);
		Assert.Same(waiting, Lm.patient);
	}

	// A tool counts each target once: touching one target again skips no item.
	[Theory]
	[InlineData("UltraSound", "UltraSoundTarget", 1)]
	[InlineData("PincetteItem", "Thorn1", 0)]
	public void TouchingTheSameTargetAgainCountsOnce(string item, string target, int index)
	{
		// UltraSound has one target, so three touches finish only item 0 and leave the index at 1.
		// Thorn1 is one of three thorns, so the pincette item stays unfinished at index 0.
		Clinic.Seat(item);
		string drag = "drag " + item + " " + target;
		Clinic.Play("press PlayPatient1", "wait 1", drag, "wait 1", drag, "wait 1", drag, "wait 3");
		Assert.Equal(index, Lm.currentMissionItemIndex);
	}

	[Fact]
	public void IceBagHidesTheFeverAndSpoonFillsItsShareOfTheBarEachLoweringTheThermometer()
	{
		Clinic.Seat("ThermometerItem");
		Clinic.Play("press PlayPatient1", "wait 1", "drag ThermometerItem ThermometerTarget", "wait 2");
		Image thermometer = Current.thermometerProgressBar.GetComponent<Image>();
		Assert.Equal(1f, thermometer.fillAmount);
		Image place = GameObject.Find("IceBagTarget").GetComponent<Image>();
		Clinic.Play("drag IceBag IceBagTarget");
		// The ice bag hides its target's child image and plays its sound at once. Five seconds
		// later the target is hidden and the bar is near 0.79, down from 1.
		Assert.False(place.transform.GetChild(0).GetComponent<Image>().enabled);
		Assert.True(SoundManager.Instance.icebag.isPlaying);
		Harness.Do("wait 5");
		Assert.False(place.enabled);
		Assert.InRange(thermometer.fillAmount, 0.77f, 0.81f);

		Clinic.Play("drag NoseDropsBottle NoseTarget", "wait 5");
		DragItemToAppropriatePlace spoon = Current.spoon.GetComponent<DragItemToAppropriatePlace>();
		// A second target makes the spoon item take two drags, so its midpoint can be checked:
		// index 3 and the items bar near one half.
		spoon.placesToDragItem = new[] { GameObject.Find("SpoonTarget"), GameObject.Find("NoseTarget") };
		Clinic.Play("drag Spoon SpoonTarget");
		Assert.True(SoundManager.Instance.syrup.isPlaying);
		Assert.Equal("GiveSirup", spoon.GetComponent<Animator>().CurrentState);
		Assert.Equal("MouthSwallow", Current.mouth.GetComponent<Animator>().CurrentState);
		Harness.Do("wait 2");
		Assert.InRange(Lm.itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount, 0.49f, 0.53f);
		Assert.Equal(3, Lm.currentMissionItemIndex);
		Clinic.Play("drag Spoon NoseTarget", "wait 5");
		Assert.True(Current.highfiveHand.activeSelf);
		// The second drag finishes the last item, the high five appears and the thermometer sits
		// near 0.37.
		Assert.InRange(thermometer.fillAmount, 0.33f, 0.41f);
	}

	[Fact]
	public void EyesTurnTowardTheFingerNoFurtherThanTheirLimitAndGoBackWhenItLifts()
	{
		Harness.Start();
		Harness.ToScene(4);
		Harness.Do("wait 3");
		EyesFollow eye = Current.gameObject.GetComponentsInChildren<EyesFollow>()[0];
		// The finger's world point, taken before touching, gives the direction the eye must turn.
		Vector3 finger = Camera.main.ScreenToWorldPoint(new Vector3(1000, 1800, 0));
		Vector3 toFinger = finger - eye.reference.position;
		Harness.Do("touch 1000 1800", "wait 1");
		Vector3 offset = eye.transform.position - eye.reference.position;
		// The eye must sit exactly limit away from its reference point, on the line toward the
		// finger (zero cross product) and on the finger's side (same x sign).
		Assert.Equal(eye.limit, Length(offset), 2);
		Assert.Equal(0f, offset.x * toFinger.y - offset.y * toFinger.x, 0);
		Assert.True(offset.x * toFinger.x > 0);
		Harness.Do("release", "wait 1");
		Assert.Equal(0f, Length(eye.transform.position - eye.reference.position), 2);
	}

	/// <summary>
	/// Measures in the x-y plane only, so any z offset between eye and reference is ignored.
	/// </summary>
	static float Length(Vector3 v)
	{
		return (float)System.Math.Sqrt(v.x * v.x + v.y * v.y);
	}
}
