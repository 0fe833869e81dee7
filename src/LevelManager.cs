/*
 * Runs the treatment flow in which one patient at a time is treated with a series of items and
 * mini-games. Awake spawns a current and a waiting character, and SetCharactersMissions gives each
 * one a random group of items. SetCurrentLevel copies the current patient's items into
 * missionItems and starts the first one. FinishedUsingItem, which FillProgressBar also calls once
 * the bar is nearly full, hides that item and starts the next. When the list runs out, a high-five
 * appears; HighFivePressed awards a star, saves it, unlocks hospitals whose star totals are met
 * and swaps the patients. State is shared through static GlobalVariables and PlayerPrefs, and
 * items are recognised by their exact GameObject names.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;

/// <summary>
/// Other scripts reach this component through the static levelManager field, which is set at the
/// end of Awake, so a second instance's Awake would replace the reference.
/// </summary>
public class LevelManager : MonoBehaviour {

    public GameObject[] allMissionItems;

    /// <summary>
    /// Character prefabs for patients. Awake and SeatNextPatient each pick one with Random.Range(0,
    /// Length), so an empty array makes the pick index past the end.
    /// </summary>
    public GameObject[] deceasedCharacters;

    /// <summary>
    /// Working copy of the current patient's characterMissionItems, filled in
    /// SetCurrentLevelCoroutine. List order is play order, and the same object may appear more than
    /// once: group 5 lists the needle and the sewing game twice.
    /// </summary>
    public List<GameObject> missionItems;
    /// <summary>
    /// Index into missionItems of the item now in play. Only FinishedUsingItemCoroutine advances
    /// it; SetCurrentLevelCoroutine and the high-five flow reset it to 0. The mini-game cases in
    /// StartAppropriateItemGame read it, so it must point at the item being started.
    /// </summary>
    public int currentMissionItemIndex;

    /// <summary>
    /// SetCurrentLevelCoroutine replaces this with the current patient's removedThorns.
    /// TurnOffAdditionalItems hides it through this field for the pincette, while the clamp case
    /// goes through the patient directly.
    /// </summary>
    public GameObject removedThorns;

    //progressbar which  used for remofing for example pincete from body
    //reason why is serialized field is because linking this object to sublevel items scripts
    public GameObject thermometerProgressBar;
    /// <summary>
    /// Only the Image on its first child is read and written, through fillAmount, as the fill of
    /// the shared item bar. Awake moves it to y -100 when ads are off, and the plaster item hides
    /// it.
    /// </summary>
    public GameObject itemsProgressbar;

    /// <summary>
    /// This class only repositions it, together with itemsProgressbar, when ads are off.
    /// </summary>
    public GameObject bonesGameProgressBar;

    //menus
    public GameObject doctorMenu;
    /// <summary>
    /// Shown after the high-five. doctorMenu is shown while treating, and it is also the parent of
    /// every plaster and food piece created.
    /// </summary>
    public GameObject patientMenu;
    public MenuManager menuManager;

    /// <summary>
    /// Refreshed from the current patient in SetCurrentLevelCoroutine. The high-five code uses the
    /// patient's own highfiveHand directly.
    /// </summary>
    public GameObject highFiveHand;

    /// <summary>
    /// Awake fills both fields. patient is the one treated, and nextPatient waits at local x 853.
    /// ChangePatients only triggers their animations and does not reassign these fields.
    /// </summary>
    public GameObject patient;
    public GameObject nextPatient;

    /// <summary>
    /// Mini-game roots shared by every patient, unlike the items taken from a Patient.
    /// SetCharactersMissions adds them by reference, and StartAppropriateItemGame recognises them
    /// by name (CraneGame, MouthMiniGame, BonesPuzzleGame and so on), so renaming a root stops its
    /// game from starting.
    /// </summary>
    public GameObject craneGame;
    public GameObject mouthBacteriaGame;
    public GameObject bonesPuzzleGame;
    public GameObject magicPotionGame;
    public GameObject seekAndDestroyBacteriasGame;
    public GameObject sewingWoundGame;
    public GameObject teethGame;
    /// <summary>
    /// These two lists are added as the last entries of groups 5 and 6. Creating a plaster or a
    /// food piece disables the matching ScrollRect.
    /// </summary>
    public GameObject plastersScrollRect;
    public GameObject foodScrollRect;
    /// <summary>
    /// Unlike most items, it is activated and reset when it starts and is not reparented.
    /// </summary>
    public GameObject rendgenItem;

    /// <summary>
    /// StartAppropriateItemGame shows exactly one of these plates, depending on whether the plaster
    /// item or the food item starts.
    /// </summary>
    public GameObject plastersPlateHolder;
    public GameObject foodPlateHolder;

    /// <summary>
    /// The patient moves under doctorMenuPatientHolder for treatment. Afterwards it goes back under
    /// the first child of patientesMenuPatientsHolder, where newly spawned characters are also
    /// placed.
    /// </summary>
    public GameObject doctorMenuPatientHolder;
    public GameObject patientesMenuPatientsHolder;

    /// <summary>
    /// Static, so every instance shares one count. It is reset to 0 whenever the plaster item
    /// starts.
    /// </summary>
    public static int plastersPasted;

    /// <summary>
    /// Sprite picked in the plaster or food list. CreatePlaster and CreateFood consume it once and
    /// set it to null. Update also clears it on a click that leaves no UI object selected.
    /// </summary>
    public Sprite clickedPlasterImage;

    public GameObject plaster;
    public GameObject food;

    /// <summary>
    /// Indexed by the mission group number (0..9) picked in SetCharactersMissions, so hospital 8,
    /// whose draws can reach 9, needs at least ten sprites.
    /// </summary>
    public Sprite[] injuryImages;

    /// <summary>
    /// Indexed by GlobalVariables.selectedHospital - 1, so selectedHospital must run from 1 up to
    /// the array length. receptionBackgrounds uses the same index.
    /// </summary>
    public GameObject[] hospitalBackgrounds;

    public GameObject[] receptionBackgrounds;

    /// <summary>
    /// Its Animator's TransitionAnimation clip is restarted before each screen change. The calling
    /// code then waits a fixed time (0.25 to 0.45 s) before it changes what is visible.
    /// </summary>
    public GameObject transitionAnimationHolder;

    public Sprite fixedThornAndWoundSprite;

    [HideInInspector]
    public GameObject woundForSewing;

    public GameObject potionPouringPosition;

    /// <summary>
    /// starsNumberEndHolder shows numberOfStars + 1 during the award, because the stored count is
    /// raised only near the end of HighFivePressedCoroutine.
    /// </summary>
    public GameObject starAnimationHolder;
    public GameObject starParticlesHolder;
    public Text starsNumberEndHolder;

    public GameObject settingsButton;
    public GameObject shopButton;

    public GameObject successParticle;

    public GameObject sparcleParticle;

    /// <summary>
    /// Disabled during the high-five flow and during the switch in SetCurrentLevelCoroutine;
    /// re-enabled at the end of SetCurrentLevelCoroutine.
    /// </summary>
    public Button playPatientButton1;
    public Button playPatientButton2;

    public GameObject newHospitalUnlockedAnimationHolder;

    public GameObject bonusStarPopup;

    /// <summary>
    /// HighFivePressedCoroutine sets this true and then polls it every 0.02 s, continuing only once
    /// it turns false. DontWantToWatchVideoForStar clears it; while nothing clears it, the
    /// coroutine stays in that loop.
    /// </summary>
    public bool bonusPopupActive;
    /// <summary>
    /// Checked once after the bonus wait. When true, one extra star is added and the flag is reset
    /// to false.
    /// </summary>
    public bool rewardPlayerWithOneStar;

    public GameObject doctorMenuNativeAdHolder;

    /// <summary>
    /// Assigned at the end of Awake; HighFivePressedCoroutine reads the play buttons through it.
    /// </summary>
    public static LevelManager levelManager;

    /// <summary>
    /// Spawns both characters and their missions before any Start runs. levelManager is assigned
    /// last, so the static is still unset while these calls run.
    /// </summary>
    private void Awake()
    {

        // Ads count as removed if either the removeAdsOwned flag is set or the NemaReklama
        // preference holds "tacno". The same pair of checks is repeated before the interstitial
        // and native ad calls further down.
        if (GlobalVariables.removeAdsOwned|| PlayerPrefs.GetString("NemaReklama") == "tacno") {
            GameObject.Find("ZenvirixBanner").GetComponent<ZenvirixBanner>().HideZenvirixBanner();
            ZenvirixCMS.Instance.HideBanner();
            // Both progress bars drop to y -100 only in this no-ads case.
            itemsProgressbar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -100);
            bonesGameProgressBar.GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -100);
        }
        // Random.Range with int bounds excludes the upper bound, so any index from 0 to Length - 1
        // can come out.
        int index = Random.Range(0, deceasedCharacters.Length);
        GameObject patientHolder = Instantiate(deceasedCharacters[index], Vector3.zero, deceasedCharacters[index].transform.rotation) as GameObject;
        // Parented to the first child of the patients-menu holder at local (-17, -66).
        // SeatNextPatient puts the waiting character at x 853 on the same row.
        patientHolder.transform.SetParent(patientesMenuPatientsHolder.transform.GetChild(0).transform);
        patientHolder.transform.localScale = Vector3.one;
        patientHolder.transform.localPosition = new Vector3(-17, -66, 0);
        patientHolder.name = "Patient";

        patient = patientHolder;
        // Missions are chosen before SeatNextPatient runs, and each call updates
        // GlobalVariables.lastPlayedGame, so the waiting patient never gets the same group number
        // as this one.
        SetCharactersMissions(patient);

        SeatNextPatient();

        bonusPopupActive = false;
        rewardPlayerWithOneStar = false;

       
        levelManager = this;
    }
    /// <summary>
    /// Spawns another random character as the waiting patient and gives it its own mission group.
    /// It overwrites nextPatient and does nothing with the object that field held before.
    /// </summary>
    public void SeatNextPatient()
    {
        int index = Random.Range(0, deceasedCharacters.Length);
        GameObject nextPatientHolder = Instantiate(deceasedCharacters[index], Vector3.zero, deceasedCharacters[index].transform.rotation) as GameObject;
        nextPatientHolder.transform.SetParent(patientesMenuPatientsHolder.transform.GetChild(0).transform);
        nextPatientHolder.transform.localScale = Vector3.one;
        nextPatientHolder.transform.localPosition = new Vector3(853, -66, 0);
        nextPatientHolder.name = "NextPatient";

        nextPatient = nextPatientHolder;
        SetCharactersMissions(nextPatient);
    }
    /// <summary>
    /// Starts the fill animation; amount is a fraction of the full bar, e.g. 0.25 for a quarter.
    /// Each call starts a separate coroutine, so overlapping calls all move the same fill.
    /// </summary>
    public void FillProgressBarForAmount(float amount)
    {
        StartCoroutine(FillProgressBar(amount));
    }
    IEnumerator FillProgressBar(float amount)
    {
        float startFillAmount = itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount;
        // Keeps the target start + amount at no more than 1. For example, a start of 0.9 with
        // amount 0.25 becomes a start of 0.75, so the target is 1.0.
        if(startFillAmount + amount > 1)
        {
            startFillAmount = 1 - amount;
        }
        // Adds 0.02 every 0.02 s until the fill reaches the target or is exactly 1. Amount 0.25
        // from empty takes about 13 steps, so at least a quarter of a second.
        while (itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount < startFillAmount+amount && itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount != 1)
        {
            itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount += 0.02f;
            yield return new WaitForSeconds(0.02f);

            // Above 0.96 the bar counts as full, and the loop ends there even if the target is
            // higher.
            if (itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount > 0.96f) {

                break;
            }
        }
        // Only a final fill of 0.97 or more completes the current item: the bar is hidden, one
        // second passes, then FinishedUsingItem moves on. A lower fill leaves the item in play for
        // later calls to finish.
        if (itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount >= 0.97f) {
            itemsProgressbar.SetActive(false);
            yield return new WaitForSeconds(1);
            FinishedUsingItem();
        }
   

    }
    /// <summary>
    /// Public coroutine that lowers the thermometer fill by amount, in steps of 0.02 every 0.02 s;
    /// amount 0.2 takes about ten steps. It acts on whatever thermometerProgressBar refers to,
    /// which SetCurrentLevelCoroutine sets to the current patient's bar.
    /// </summary>
    public IEnumerator LowerThermometerProgressBar(float amount)
    {
        float startFillAmount = thermometerProgressBar.GetComponent<Image>().fillAmount;
        // Stops at the first value at or below start - amount.
        while (thermometerProgressBar.GetComponent<Image>().fillAmount > startFillAmount - amount)
        {
            thermometerProgressBar.GetComponent<Image>().fillAmount -= 0.02f;
            yield return new WaitForSeconds(0.02f);
        }
    }
    private void SetMissionAccordingToPlague()
    {
        
    }
    /// <summary>
    /// Called last in the high-five flow. The current patient's MouthOpen clip plays, and half a
    /// second later that patient leaves while the waiting character walks in with a footstep sound.
    /// </summary>
    IEnumerator ChangePatients()
    {
        patient.GetComponent<Patient>().mouth.GetComponent<Animator>().Play("MouthOpen", 0, 0);
        yield return new WaitForSeconds(0.5f);
        
        patient.GetComponent<Patient>().CharacterFinishedLeave();
        
        nextPatient.GetComponent<Patient>().CharacterComingToOrdination();
        SoundManager.Instance.PlayCatWalkingSound();
    }
    /// <summary>
    /// Starts the interaction for one mission item, chosen by its exact GameObject name. A name
    /// that is not listed falls to default, and nothing is started for it. The item bar is reset to
    /// empty first, and the 0.1 s wait puts at least that much time between the caller's
    /// SetActive(true) and the start call.
    /// </summary>
    IEnumerator StartAppropriateItemGame(GameObject item)
    {
        
        itemsProgressbar.transform.GetChild(0).GetComponent<Image>().fillAmount = 0;
        yield return new WaitForSeconds(0.1f);
        switch (item.name)
        {
            // The pincette and the clamp share PincetteItem's game. Each first shows the patient's
            // holder for removed objects, then moves that holder and the item under
            // notAnimatedObjectsHolder.
            case "PincetteItem":
                patient.GetComponent<Patient>().removedThorns.SetActive(true);
                patient.GetComponent<Patient>().removedThorns.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                item.GetComponent<PincetteItem>().StartPinceteAndThornsGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "ClampItem":
                patient.GetComponent<Patient>().removedCreatures.SetActive(true);
                patient.GetComponent<Patient>().removedCreatures.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                item.GetComponent<PincetteItem>().StartPinceteAndThornsGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            // The shaving item and the tick-removal bottle both run ShawingItem's game.
            case "ShawingItem":
                item.GetComponent<ShawingItem>().StartShawingWoundsGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "TickRemovalBottle":
                item.GetComponent<ShawingItem>().StartShawingWoundsGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            // Items of the HoldingItemOverItem kind (eye drops, alcohol cotton, ear lamp, nose
            // drops, ultrasound, mouth spray, creme, cotton stick) all start the same way and are
            // moved under notAnimatedObjectsHolder.
            case "EyeDropsBottle":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "AlcoholCoton":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            // The only item that is activated here and is not reparented; it is reset to its start
            // position and its idle clip.
            case "Rendgen":
                item.SetActive(true);
                item.GetComponent<Rendgen>().SetStartPosition();
                item.GetComponent<Animator>().Play("RendgenIdle", 0, 0);
                break;
            case "EarLamp":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "NoseDropsBottle":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "UltraSound":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "MouthSpray":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "Creme":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "CottonPiece":
                // Items of the DragItemToAppropriatePlace kind (cotton piece, spoon, needle,
                // vaccine, ice bag, bandage) start their drag game, then move under
                // notAnimatedObjectsHolder.
                item.GetComponent<DragItemToAppropriatePlace>().StartDraggAndDropGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "Spoon":
                item.GetComponent<DragItemToAppropriatePlace>().StartDraggAndDropGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "Needle":
                item.GetComponent<DragItemToAppropriatePlace>().StartDraggAndDropGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "Vakcine":
                item.GetComponent<DragItemToAppropriatePlace>().StartDraggAndDropGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "ThermometerItem": 
                // No item script starts here. Only the parent of the patient's thermometer bar is
                // shown and moved under notAnimatedObjectsHolder. The bar drops later, when the
                // ice bag, spoon or nose drops finish.
                thermometerProgressBar.transform.parent.gameObject.SetActive(true);
                thermometerProgressBar.transform.parent.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "IceBag":
                item.GetComponent<DragItemToAppropriatePlace>().StartDraggAndDropGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "CraneGame":
                // Mini-games open their own menu. ShowMenu receives
                // missionItems[currentMissionItemIndex], which is the same object as item only
                // while the index points at the current entry.
                menuManager.ShowMenu(missionItems[currentMissionItemIndex]);
                item.GetComponent<CraneGameManager>().StartGame();
                break;
            case "MouthMiniGame":
                menuManager.ShowMenu(missionItems[currentMissionItemIndex]);
                item.GetComponent<MouthBacteriaItemGameManager>().StartGame();
                break;
            case "BonesPuzzleGame":
                menuManager.ShowMenu(missionItems[currentMissionItemIndex]);
                item.GetComponent<BonePuzzleManager>().StartGame();
                break;
            case "TeethGame":
                menuManager.ShowMenu(missionItems[currentMissionItemIndex]);
                item.GetComponent<TeethManager>().StartTeethGame();
                break;
            case "MagicPotionGame":
                menuManager.ShowMenu(missionItems[currentMissionItemIndex]);
                item.GetComponent<MagicPotionManager>().StartGame();
                // Cleared after StartGame returns, so every later start of this shared object sees
                // false.
                item.GetComponent<MagicPotionManager>().firstTimeStarted = false;
                break;
            case "SeekAndDestroyBacterias":
                menuManager.ShowMenu(missionItems[currentMissionItemIndex]);
                item.GetComponent<SeekAndDestroyBacteriaGameManager>().StartGame();
                break;
            case "SewingWound":
                menuManager.ShowMenu(missionItems[currentMissionItemIndex]);
                // This game's script sits on a child named NeedleControler, which is looked up by
                // name on every start.
                item.transform.Find("NeedleControler").GetComponent<NeedleControls>().StartGame();
                break;
            case "PlastersScrollRect":
                // Resets the static plaster count, hides the item bar and switches to the plaster
                // plate.
                plastersPasted = 0;
                itemsProgressbar.SetActive(false);
                plastersPlateHolder.SetActive(true);
                foodPlateHolder.SetActive(false);
                break;
            case "FoodScrollRect":
                // Switches to the food plate; unlike the plaster case, the item bar stays as it
                // is.
                foodPlateHolder.SetActive(true);
                plastersPlateHolder.SetActive(false);
                break;
            case "CottonStickItem":
                item.GetComponent<HoldingItemOverItem>().HoldingItemStartGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            case "BandageItem":
                item.GetComponent<DragItemToAppropriatePlace>().StartDraggAndDropGame();
                item.transform.SetParent(patient.GetComponent<Patient>().notAnimatedObjectsHolder.transform);
                break;
            default:
               
                break;
        }
    }


    /// <summary>
    /// Ends the current item by running the coroutine, which can wait. Each call advances the list
    /// by one, so two calls for one item skip the next item.
    /// </summary>
    public void FinishedUsingItem()
    {
        StartCoroutine(FinishedUsingItemCoroutine());
    }
    IEnumerator FinishedUsingItemCoroutine()
    {
        // Settings and shop stay locked until EnableSettingsAndShopButtons at the end, which turns
        // them back on 0.68 s after that call.
        DisableSettingsAndShopButtons();
        if (missionItems[currentMissionItemIndex].name == "IceBag" || missionItems[currentMissionItemIndex].name == "Spoon" || missionItems[currentMissionItemIndex].name == "NoseDropsBottle")
        {
            // Finishing the ice bag, spoon or nose drops lowers the patient's thermometer by 0.2.
            // The 1.5 s wait gives that drop time to play before anything else happens.
            StartCoroutine(LowerThermometerProgressBar(0.2f));
            yield return new WaitForSeconds(1.5f);
        }
        //don't make transition if ending mini game because it has it's own ending transition
        if ((missionItems[currentMissionItemIndex].name != "CraneGame") &&  
           (missionItems[currentMissionItemIndex].name != "MouthMiniGame") && 
           (missionItems[currentMissionItemIndex].name != "BonesPuzzleGame") && 
           (missionItems[currentMissionItemIndex].name != "MagicPotionGame") && 
           (missionItems[currentMissionItemIndex].name != "SeekAndDestroyBacterias") &&
           (missionItems[currentMissionItemIndex].name != "SewingWound") &&
            missionItems[currentMissionItemIndex].name != "TeethGame"
            ) {
            // Items that are not mini-games get the transition. After 0.25 s, interstitial 9 is
            // requested unless ads are off, and after another 0.25 s the current item is hidden
            // and the next one starts.
            transitionAnimationHolder.GetComponent<Animator>().Play("TransitionAnimation", 0, 0);
            
            yield return new WaitForSeconds(0.25f);

            if (!GlobalVariables.removeAdsOwned && PlayerPrefs.GetString("NemaReklama") != "tacno") {
                ZenvirixCMS.Instance.ShowInterstitial(9);
            }
            yield return new WaitForSeconds(0.25f);
            if (missionItems[currentMissionItemIndex].name == "ThermometerItem")
            {
                // Finishing the thermometer resets the mouth to its closed clip while the
                // transition covers the screen.
                patient.GetComponent<Patient>().mouth.GetComponent<Animator>().Play("MouthClosed", 0, 0);
            }
        }else if(!GlobalVariables.removeAdsOwned && ZenvirixAndroidInApps.internetOn)
        {
            // Mini-games skip the transition and request interstitial 7 instead. This happens when
            // ads are not bought and there is internet; otherwise it happens when the NemaReklama
            // preference does not hold "tacno".
            ZenvirixCMS.Instance.ShowInterstitial(7);
        } 
        else if (PlayerPrefs.GetString("NemaReklama") != "tacno")
        {
            ZenvirixCMS.Instance.ShowInterstitial(7);
        }
          // Hides the extra objects the pincette or the clamp revealed, before the item itself is
          // hidden.
          TurnOffAdditionalItems(missionItems[currentMissionItemIndex]) ;
        // CottonPiece stays active after use, both here and in the reset after the high-five.
        if (missionItems[currentMissionItemIndex].name != "CottonPiece")
        {
            missionItems[currentMissionItemIndex].SetActive(false);
        }
        //start next item, if there are no items left, show high five
        if (currentMissionItemIndex +1 < missionItems.Count)
        {
            // With a group of four items (indexes 0..3), finishing index 2 moves to 3 and starts
            // it. Finishing index 3 gives 4, which is not below Count 4, so the else branch shows
            // the high-five.
            currentMissionItemIndex++;
      
            missionItems[currentMissionItemIndex].SetActive(true);
            StartCoroutine(StartAppropriateItemGame(missionItems[currentMissionItemIndex]));
        }
        else
        {

            Debug.Log("All items used!");
            // End of the list: the item bar is hidden, the patient's high-five hand is shown and
            // the happy animation plays. HighFivePressed takes over from here.
            itemsProgressbar.SetActive(false);
            patient.GetComponent<Patient>().highfiveHand.SetActive(true);
            patient.GetComponent<Patient>().CharacterHappy();
        }
        // Runs on both paths, including when the high-five appears.
        EnableSettingsAndShopButtons();

    }

    /// <summary>
    /// Wired to the high-five. Every press starts a new coroutine, but that coroutine disables the
    /// button on the hand's first grandchild right away.
    /// </summary>
    public void HighFivePressed() {
        StartCoroutine(HighFivePressedCoroutine());
    }
    IEnumerator HighFivePressedCoroutine()
    {
        // The whole flow runs only when no popup is open; otherwise the press does nothing.
        if (!menuManager.popupOpened)
        {
                levelManager.playPatientButton1.enabled = false;
                levelManager.playPatientButton2.enabled = false;

                patient.GetComponent<Patient>().highfiveHand.transform.GetChild(0).GetChild(0).GetComponent<Button>().enabled = false;
                

                // Shows the count the player will have after this patient. The stored value is
                // raised by one only near the end of the flow.
                starsNumberEndHolder.text = (GlobalVariables.numberOfStars + 1).ToString();
                starAnimationHolder.GetComponent<Animator>().Play("StarAquired", 0, 0);
                starParticlesHolder.GetComponent<ParticleSystem>().Play();
                SoundManager.Instance.PlayHighFiveSound();
                DisableSettingsAndShopButtons();
                GlobalVariables.patientsDone++;
            // Every third finished patient (3, 6, 9...) is offered the bonus star. After 2 s, the
            // video availability call for id 8 runs, and the coroutine waits until
            // bonusPopupActive is cleared.
            if (GlobalVariables.patientsDone % 3 == 0) {
                yield return new WaitForSeconds(2);
                ZenvirixCMS.Instance.IsVideoRewardAvailable(8);
                bonusPopupActive = true;
                while (bonusPopupActive)
                    yield return new WaitForSeconds(0.02f);
                // An accepted reward raises the stored stars at once, so the displayed
                // numberOfStars + 1 also grows by one. With 5 stored stars the text goes from 6 to
                // 7, and after the increment near the end of the flow the total is 7.
                if (rewardPlayerWithOneStar) {
                    GlobalVariables.numberOfStars += 1;
                    starsNumberEndHolder.text = (GlobalVariables.numberOfStars + 1).ToString();
                    starAnimationHolder.GetComponent<Animator>().Play("StarAquired", 0, 0);
                    starParticlesHolder.GetComponent<ParticleSystem>().Play();
                    rewardPlayerWithOneStar = false;
                }
            }
            // Two more seconds of celebration, then the transition. The hospital checks run 0.45 s
            // into it.
            yield return new WaitForSeconds(2);
                transitionAnimationHolder.GetComponent<Animator>().Play("TransitionAnimation",0, 0);
            yield return new WaitForSeconds(0.45f);
            // numberOfStars + 1 is the total once this patient's star is saved. An unlock
            // animation plays only when that total equals a requirement exactly, and only if that
            // hospital's preference does not already hold its marker. For example, with a
            // requirement of 10 and 9 stored stars, the animation plays now and the preference is
            // written moments later.
            if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital2requirement ||
                GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital3requirement ||
                    GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital4requirement ||
                    GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital5requirement ||
                    GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital6requirement ||
                    GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital7requirement ||
                    GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital8requirement) 
            {
                if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital2requirement && PlayerPrefs.GetString("OtkljucanaBolnica2") != "jeste") {
                    newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalUnlockedAnimation", 0, 0);
                }
                if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital3requirement && PlayerPrefs.GetString("OtkljucanaBolnica3") != "svakacast")
                {
                    newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalUnlockedAnimation", 0, 0);

                    // Reaching the hospital 3 requirement also marks a shop entry as bought: its
                    // frame is enabled, its button is disabled and its price cover is shown.
                    ShopManager.shopManager.hospital2BoughtFrame.enabled = true;
                    ShopManager.shopManager.hospital2BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
                    ShopManager.shopManager.hospital2BoughtPriceCover.SetActive(true);
                }
                if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital4requirement && PlayerPrefs.GetString("OtkljucanaBolnica4") != "palalal")
                {
                    newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalUnlockedAnimation", 0, 0);
                }
                if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital5requirement && PlayerPrefs.GetString("OtkljucanaBolnica5") != "jeste2")
                {
                   
                    newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalUnlockedAnimation", 0, 0);
                    // For hospitals 5 and 8, the matching shop entry is marked only when the
                    // NemaReklama preference holds "tacno".
                    if (PlayerPrefs.GetString("NemaReklama") == "tacno")
                    {
                        ShopManager.shopManager.hospital2and3BoughtFrame.enabled = true;
                        ShopManager.shopManager.hospital2and3BoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
                        ShopManager.shopManager.hospital2and3BoughtPriceCover.SetActive(true);
                    }
                }
                if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital6requirement && PlayerPrefs.GetString("OtkljucanaBolnica6") != "svakacast2")
                {
                    newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalUnlockedAnimation", 0, 0);
                }
                if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital7requirement && PlayerPrefs.GetString("OtkljucanaBolnica7") != "palalal2")
                {
                    newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalUnlockedAnimation", 0, 0);
                }
                if (GlobalVariables.numberOfStars + 1 == GlobalVariables.hospital8requirement && PlayerPrefs.GetString("OtkljucanaBolnica8") != "palalal3")
                {
                    newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalUnlockedAnimation", 0, 0);
                    if (PlayerPrefs.GetString("NemaReklama") == "tacno")
                    {
                        ShopManager.shopManager.allInappsBoughtFrame.enabled = true;
                        ShopManager.shopManager.allInappsBoughtPriceCover.transform.parent.GetComponent<Button>().enabled = false;
                        ShopManager.shopManager.allInappsBoughtPriceCover.SetActive(true);
                    }
                }
            }
            // The buttons come back 0.68 s after this call while the rest of the flow continues.
            EnableSettingsAndShopButtons();
            // Interstitial 2 follows the same two conditions as interstitial 7 after a mini-game.
            if(!GlobalVariables.removeAdsOwned && ZenvirixAndroidInApps.internetOn)
            {
                ZenvirixCMS.Instance.ShowInterstitial(2);
            }
            else if (PlayerPrefs.GetString("NemaReklama") != "tacno") {
                ZenvirixCMS.Instance.ShowInterstitial(2);
            }
            starParticlesHolder.GetComponent<ParticleSystem>().Stop();
                //hide thermometer progress bar
                if (thermometerProgressBar.activeInHierarchy)
                {
                    // Hides the whole thermometer group, which is the bar's parent, but only if
                    // the bar is visible at this moment.
                    thermometerProgressBar.transform.parent.gameObject.SetActive(false);
                }
                //turn off mission items
                for (int i = 0; i < missionItems.Count; i++)
                {
                    // Every mission item except CottonPiece is deactivated, the same rule used
                    // after each single item.
                    if (missionItems[i].name != "CottonPiece")
                    {
                        missionItems[i].SetActive(false);
                    }
                }
                // Resetting the index here means a stale FinishedUsingItem call would now act on
                // the first item.
                currentMissionItemIndex = 0;
                doctorMenuNativeAdHolder.GetComponent<NativeAdTest>().CancelLoading();
                patient.GetComponent<Patient>().highfiveHand.SetActive(false);
                menuManager.ShowMenu(patientMenu);
                if (!GlobalVariables.removeAdsOwned && PlayerPrefs.GetString("NemaReklama") != "tacno")
                {
                    // The shop's native ad loads only when both no-ads checks pass.
                    ShopManager.shopManager.nativeAdHolder.GetComponent<NativeAdTest>().LoadAd();
                }
                // Puts the treated patient back under the same parent as the waiting one, undoing
                // the move made in SetCurrentLevelCoroutine.
                patient.transform.SetParent(patientesMenuPatientsHolder.transform.GetChild(0));
                    
                //increase number of stars after succesfully finised level
                    GlobalVariables.numberOfStars += 1;
                    // This patient's star is added just before this save under the StarsNumber
                    // key, so the stored count now matches the number shown during the award.
                    PlayerPrefs.SetInt("StarsNumber", GlobalVariables.numberOfStars);

                    // Unlock pass for hospitals 2 to 8. When the star total reaches
                    // HospitalSelectManager's requirement and the preference reads exactly "0", it
                    // gets that hospital's marker string and a StarsEvents event is reported. The
                    // animation check above compares against the GlobalVariables requirements
                    // instead.
                    if (GlobalVariables.numberOfStars >= HospitalSelectManager.hospitalSelectManager.world2StarsRequirement &&
                        PlayerPrefs.GetString("OtkljucanaBolnica2") == "0")
                    {
                        PlayerPrefs.SetString("OtkljucanaBolnica2", "jeste");
                        ZenvirixCMS.Instance.FlurryEvent("StarsEvents", "UnlockedHospital", "2");
                    }
                    if (GlobalVariables.numberOfStars >= HospitalSelectManager.hospitalSelectManager.world3StarsRequirement &&
                        PlayerPrefs.GetString("OtkljucanaBolnica3") == "0")
                    {
                        PlayerPrefs.SetString("OtkljucanaBolnica3", "svakacast");
                        ZenvirixCMS.Instance.FlurryEvent("StarsEvents", "UnlockedHospital", "3");
                    }
                    if (GlobalVariables.numberOfStars >= HospitalSelectManager.hospitalSelectManager.world4StarsRequirement &&
                        PlayerPrefs.GetString("OtkljucanaBolnica4") == "0")
                    {
                        PlayerPrefs.SetString("OtkljucanaBolnica4", "palalal");
                        ZenvirixCMS.Instance.FlurryEvent("StarsEvents", "UnlockedHospital", "4");
                    }
                    if (GlobalVariables.numberOfStars >= HospitalSelectManager.hospitalSelectManager.world5StarsRequirement &&
                        PlayerPrefs.GetString("OtkljucanaBolnica5") == "0")
                    {
                        PlayerPrefs.SetString("OtkljucanaBolnica5", "jeste2");
                        ZenvirixCMS.Instance.FlurryEvent("StarsEvents", "UnlockedHospital", "5");
                    }
                    if (GlobalVariables.numberOfStars >= HospitalSelectManager.hospitalSelectManager.world6StarsRequirement &&
                        PlayerPrefs.GetString("OtkljucanaBolnica6") == "0")
                    {
                        PlayerPrefs.SetString("OtkljucanaBolnica6", "svakacast2");
                        ZenvirixCMS.Instance.FlurryEvent("StarsEvents", "UnlockedHospital", "6");
                    }
                    if (GlobalVariables.numberOfStars >= HospitalSelectManager.hospitalSelectManager.world7StarsRequirement &&
                        PlayerPrefs.GetString("OtkljucanaBolnica7") == "0")
                    {
                        PlayerPrefs.SetString("OtkljucanaBolnica7", "palalal2");
                        ZenvirixCMS.Instance.FlurryEvent("StarsEvents", "UnlockedHospital", "7");
                    }
                    if (GlobalVariables.numberOfStars >= HospitalSelectManager.hospitalSelectManager.world8StarsRequirement &&
                        PlayerPrefs.GetString("OtkljucanaBolnica8") == "0")
                    {
                        PlayerPrefs.SetString("OtkljucanaBolnica8", "palalal3");
                        ZenvirixCMS.Instance.FlurryEvent("StarsEvents", "UnlockedHospital", "8");
                    }

                // Starts the leave and arrive animations; nothing here waits for them to finish.
                StartCoroutine(ChangePatients());
        }
        
    }
    public void ShowVideoReward()
    {
        // The same availability call with id 8 that the bonus-star flow uses.
        ZenvirixCMS.Instance.IsVideoRewardAvailable(8);
    }
    /// <summary>
    /// Hides what the pincette and clamp games revealed when they started; other items need no
    /// cleanup. The pincette case uses the removedThorns field, which SetCurrentLevelCoroutine
    /// points at the current patient's.
    /// </summary>
    void TurnOffAdditionalItems(GameObject item) {
        switch (item.name)
        {
            case "PincetteItem":
                removedThorns.SetActive(false);
                break;
            case "ClampItem":
                patient.GetComponent<Patient>().removedCreatures.SetActive(false);
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Picks a mission group number for a character and appends that group's items to its
    /// characterMissionItems. It then hides the body holders the group does not use, shows the
    /// reception background and sets the injury sprite. Hospital 1 draws 0..1, hospital 2 draws
    /// 0..2, hospital 3 draws 0..4, and each later hospital adds one more, up to 0..9 at hospital
    /// 8.
    /// </summary>
    public void SetCharactersMissions(GameObject character)
    {
        // Stays 0 when selectedHospital is outside 1..8; lastPlayedGame is then left unchanged.
        int randomMission1=0;
        //view randomise for missions
        switch (GlobalVariables.selectedHospital)
        {
            case 1:
                randomMission1 = Random.Range(0, 2);
                // Draws again until the result differs from the previous group. With hospital 1's
                // two groups this forces alternation: a last group of 0 always gives 1.
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 2);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;
            case 2:
                randomMission1 = Random.Range(0, 3);
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 3);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;
            case 3:
                randomMission1 = Random.Range(0, 5);
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 5);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;
            case 4:
                randomMission1 = Random.Range(0, 6);
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 6);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;
            case 5:
                randomMission1 = Random.Range(0, 7);
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 7);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;
            case 6:
                randomMission1 = Random.Range(0, 8);
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 8);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;
            case 7:
                randomMission1 = Random.Range(0, 9);
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 9);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;
            case 8:
                randomMission1 = Random.Range(0, 10);
                while (randomMission1 == GlobalVariables.lastPlayedGame)
                {
                    randomMission1 = Random.Range(0, 10);
                }
                GlobalVariables.lastPlayedGame = randomMission1;
                break;

            default:
                break;
        }
        switch (randomMission1)
        {
            //thermometer, spoon, ice bag, nose drop
            case 0:
                // Group 0, items in play order. The thermometer, nose-drops and sirup holders, the
                // nose and the forehead are left as they were.
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().thermometerItem);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().iceBag);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().noseDropsBottle);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().spoon);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                break;
            //Pincete, tick bottle, creme, cotton stick
            case 1:
                // Group 1. The pincette-thorns, tick-removal, creme and cotton-stick holders are
                // left as they were.
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().pincetteItem);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().tickRemovalBottle);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().cremeItem);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().cottonStickItem);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            // ear lamp, seek and destroy bacterias, cotton piece
            case 2:
                // Group 2. The bacteria game is the shared object owned here, placed between two
                // of the patient's own items. The cotton and ear-lamp holders are left as they
                // were.
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().earLamp);
                character.GetComponent<Patient>().characterMissionItems.Add(seekAndDestroyBacteriasGame);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().cottonPieceItem);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            //mouth bacteria maze game, mouth spray 
            case 3:
                // Group 3. Only the mouth-spray holder is left as it was.
                character.GetComponent<Patient>().characterMissionItems.Add(mouthBacteriaGame);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().mouthSpray);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            // clamp, magic potion, vakcina
            case 4:
                // Group 4. The magic potion game is the shared object owned here. The
                // remove-creatures and vaccine holders are left as they were.
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().clampItem);
                character.GetComponent<Patient>().characterMissionItems.Add(magicPotionGame);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().vakcineItem);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            // shawing, alcohol cotton, needle , sewing
            case 5:
                // Group 5 has seven entries. After shaving and alcohol cotton, the needle and
                // sewing-game pair appears twice, so each is played two times before the plaster
                // list. The shaving, needle and alcohol-cotton holders are left as they were.
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().shawingItem);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().alcoholCotonItem);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().needleItem);
                character.GetComponent<Patient>().characterMissionItems.Add(sewingWoundGame);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().needleItem);
                character.GetComponent<Patient>().characterMissionItems.Add(sewingWoundGame);
                character.GetComponent<Patient>().characterMissionItems.Add(plastersScrollRect);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            //ultrasound,  magnets food
            case 6:
                // Group 6 ends with the food list. Only the ultrasound holder is left as it was.
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().ultraSoundItem);
                character.GetComponent<Patient>().characterMissionItems.Add(craneGame);
                character.GetComponent<Patient>().characterMissionItems.Add(foodScrollRect);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            //rendgen, bones puzzle, bandage
            case 7:
                // Group 7. The X-ray item and the bones puzzle are objects owned here; only the
                // bandage holder is left as it was.
                character.GetComponent<Patient>().characterMissionItems.Add(rendgenItem);
                character.GetComponent<Patient>().characterMissionItems.Add(bonesPuzzleGame);
                character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().bandageItem);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            //puzzle game
            case 8:
                // Group 8 is a single mini-game. The thermometer holder is the only holder that is
                // not hidden here.
                character.GetComponent<Patient>().characterMissionItems.Add(teethGame);
                character.GetComponent<Patient>().shawingHolder.SetActive(false);
                character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                character.GetComponent<Patient>().cottonHolder.SetActive(false);
                character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                character.GetComponent<Patient>().sirupHolder.SetActive(false);
                character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                character.GetComponent<Patient>().cremeHolder.SetActive(false);
                character.GetComponent<Patient>().earLampHolder.SetActive(false);
                character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                character.GetComponent<Patient>().needleHolder.SetActive(false);
                character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                character.GetComponent<Patient>().bandageHolder.SetActive(false);
                character.GetComponent<Patient>().nose.SetActive(false);
                character.GetComponent<Patient>().forhead.SetActive(false);
                break;
            //random group
            case 9:
                // Group 9 draws again from 0..8 and uses the same items and hiding as groups 0..8.
                // lastPlayedGame stays 9, so two patients in a row can still end up with the same
                // inner group. The injury sprite uses index 9, not the inner draw.
                int randomMission2 = Random.Range(0, 9);
                switch (randomMission2)
                {
                    //thermometer, spon, ice bag, nose drop
                    case 0:
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().thermometerItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().iceBag);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().noseDropsBottle);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().spoon);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        break;
                    //Pincete, tick bottle, creme, cotton stick
                    case 1:
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().pincetteItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().tickRemovalBottle);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().cremeItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().cottonStickItem);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    // ear lamp, seek and destroy bacterias, cotton piece
                    case 2:
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().earLamp);
                        character.GetComponent<Patient>().characterMissionItems.Add(seekAndDestroyBacteriasGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().cottonPieceItem);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    //mouth bacteria maze game, mouth spray 
                    case 3:
                        character.GetComponent<Patient>().characterMissionItems.Add(mouthBacteriaGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().mouthSpray);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    // clamp, magic potion, vakcina
                    case 4:
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().clampItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(magicPotionGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().vakcineItem);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    // shawing, alcohol cotton, needle , sewing
                    case 5:
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().shawingItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().alcoholCotonItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().needleItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(sewingWoundGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().needleItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(sewingWoundGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(plastersScrollRect);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    //ultrasound, magnets food
                    case 6:
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().ultraSoundItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(craneGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(foodScrollRect);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    //rendgen, bones puzzle, bandage
                    case 7:
                        character.GetComponent<Patient>().characterMissionItems.Add(rendgenItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(bonesPuzzleGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().bandageItem);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    //puzzle
                    case 8:
                        character.GetComponent<Patient>().characterMissionItems.Add(teethGame);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().bandageHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;
                    default:
                        character.GetComponent<Patient>().characterMissionItems.Add(rendgenItem);
                        character.GetComponent<Patient>().characterMissionItems.Add(bonesPuzzleGame);
                        character.GetComponent<Patient>().characterMissionItems.Add(character.GetComponent<Patient>().bandageItem);
                        character.GetComponent<Patient>().shawingHolder.SetActive(false);
                        character.GetComponent<Patient>().pinceteThornsHolder.SetActive(false);
                        character.GetComponent<Patient>().eyeDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonHolder.SetActive(false);
                        character.GetComponent<Patient>().thermometerHolder.SetActive(false);
                        character.GetComponent<Patient>().noseDropsHolder.SetActive(false);
                        character.GetComponent<Patient>().sirupHolder.SetActive(false);
                        character.GetComponent<Patient>().tickRemoveHolder.SetActive(false);
                        character.GetComponent<Patient>().cremeHolder.SetActive(false);
                        character.GetComponent<Patient>().earLampHolder.SetActive(false);
                        character.GetComponent<Patient>().mouthSprayHolder.SetActive(false);
                        character.GetComponent<Patient>().removeCreaturesHolder.SetActive(false);
                        character.GetComponent<Patient>().vakcineHolder.SetActive(false);
                        character.GetComponent<Patient>().needleHolder.SetActive(false);
                        character.GetComponent<Patient>().alcoholCottonHolder.SetActive(false);
                        character.GetComponent<Patient>().ultrasoundHolder.SetActive(false);
                        character.GetComponent<Patient>().cottonStickHolder.SetActive(false);
                        character.GetComponent<Patient>().nose.SetActive(false);
                        character.GetComponent<Patient>().forhead.SetActive(false);
                        break;

                }
                    break;
            default:
                break;
            
        }
        // Activates this hospital's reception background at index selectedHospital - 1. The injury
        // sprite index is the group number, 0..9.
        receptionBackgrounds[GlobalVariables.selectedHospital - 1].SetActive(true);
        character.GetComponent<Patient>().injuryImage.GetComponent<Image>().sprite = injuryImages[randomMission1];
    }
    /// <summary>
    /// Starts treating the current patient; the coroutine makes the switch behind a transition.
    /// </summary>
    public void SetCurrentLevel()
    {
        StartCoroutine(SetCurrentLevelCoroutine());
    }
    IEnumerator SetCurrentLevelCoroutine()
    {
        // Resets the unlock banner to idle, starts the transition and locks settings, shop and
        // both play buttons until the switch is done. The shop native ad load is also cancelled.
        newHospitalUnlockedAnimationHolder.transform.GetChild(0).GetComponent<Animator>().Play("NewHospitalIdleAnimation", 0, 0);
        transitionAnimationHolder.GetComponent<Animator>().Play("TransitionAnimation", 0, 0);
        settingsButton.GetComponent<Button>().enabled = false;
        shopButton.GetComponent<Button>().enabled = false;
        playPatientButton1.enabled = false;
        playPatientButton2.enabled = false;
        ShopManager.shopManager.nativeAdHolder.GetComponent<NativeAdTest>().CancelLoading();
        // The 0.4 s wait puts the menu switch inside the running transition.
        yield return new WaitForSeconds(0.4f);
        // Clearing before copying leaves missionItems with exactly this patient's items, while the
        // patient's own list is not changed. An empty list fails on missionItems[0] below.
        missionItems.Clear();
        missionItems.AddRange(patient.GetComponent<Patient>().characterMissionItems);
        patient.GetComponent<Patient>().highfiveHand.SetActive(false);
        // Caches per-patient objects, so the high-five, TurnOffAdditionalItems and the thermometer
        // code all act on this patient.
        highFiveHand = patient.GetComponent<Patient>().highfiveHand;
        removedThorns = patient.GetComponent<Patient>().removedThorns;
        thermometerProgressBar = patient.GetComponent<Patient>().thermometerProgressBar;
        menuManager.ShowMenu(doctorMenu);
        //enable their mission items
        missionItems[0].SetActive(true);
        // Only the first item is visible. The rest stay hidden until FinishedUsingItemCoroutine
        // activates each in turn.
        for (int i = 1; i < missionItems.Count; i++)
        {
            missionItems[i].SetActive(false);
        }

        currentMissionItemIndex = 0;

        highFiveHand.SetActive(false);
        //enable patients
        patient.transform.SetParent(doctorMenuPatientHolder.transform);
        // The patient now sits at the holder's anchor in the doctor menu, and the parent object of
        // its injuryImage is hidden while treating.
        patient.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;
         patient.GetComponent<Patient>().injuryImage.transform.parent.gameObject.SetActive(false);

        // The first item's game starts, but its 0.1 s delay lets the rest of this method finish
        // first.
        StartCoroutine(StartAppropriateItemGame(missionItems[currentMissionItemIndex]));
        hospitalBackgrounds[GlobalVariables.selectedHospital - 1].SetActive(true);
        menuManager.ShowMenu(doctorMenu);
        settingsButton.GetComponent<Button>().enabled = true;
        shopButton.GetComponent<Button>().enabled = true;
        playPatientButton1.enabled = true;
        playPatientButton2.enabled = true;

        // The doctor-menu native ad loads unless removeAdsOwned is set. This check does not read
        // the NemaReklama preference.
        if (!GlobalVariables.removeAdsOwned)
        {
            doctorMenuNativeAdHolder.GetComponent<NativeAdTest>().LoadAd();
        }

    }

    /// <summary>
    /// Spawns one plaster at the pointer using the sprite picked in the list, then clears the pick
    /// so each pick gives one plaster and stops the plaster list from scrolling. Without a pick,
    /// nothing happens.
    /// </summary>
    public void CreatePlaster()
    {
        if(clickedPlasterImage != null)
        {
            // The pointer's screen position is converted through the main camera. Local scale is
            // reset to one after reparenting under doctorMenu.
            GameObject plasterObject = Instantiate(plaster, Camera.main.ScreenToWorldPoint(Input.mousePosition), plaster.transform.rotation) as GameObject;
            plasterObject.GetComponent<Image>().sprite = clickedPlasterImage;
            plasterObject.transform.SetParent(doctorMenu.transform);
            plasterObject.transform.localScale = Vector3.one;
            clickedPlasterImage = null;
            plastersScrollRect.GetComponent<ScrollRect>().enabled = false;
        }
    }
    /// <summary>
    /// Works like CreatePlaster for food, reading the same clickedPlasterImage field and stopping
    /// the food list from scrolling.
    /// </summary>
    public void CreateFood()
    {
        if (clickedPlasterImage != null)
        {
            GameObject foodObject = Instantiate(food, Camera.main.ScreenToWorldPoint(Input.mousePosition), food.transform.rotation) as GameObject;
            foodObject.GetComponent<Image>().sprite = clickedPlasterImage;
            foodObject.transform.SetParent(doctorMenu.transform);
            foodObject.transform.localScale = Vector3.one;
            clickedPlasterImage = null;
            foodScrollRect.GetComponent<ScrollRect>().enabled = false;
        }
    }
    /// <summary>
    /// Takes effect at once, but a pending EnableSettingsAndShopButtons coroutine can still turn
    /// the buttons back on up to 0.68 s later.
    /// </summary>
    public void DisableSettingsAndShopButtons()
    {
        shopButton.GetComponent<Button>().enabled = false;
        settingsButton.GetComponent<Button>().enabled = false;
    }
    /// <summary>
    /// The buttons are re-enabled only after a 0.68 s delay, and each call starts its own delayed
    /// enable.
    /// </summary>
    public void EnableSettingsAndShopButtons()
    {
        StartCoroutine(EnableSettingsAndShopButtonsCoroutine());
    }
    IEnumerator EnableSettingsAndShopButtonsCoroutine()
    {
        yield return new WaitForSeconds(0.68f);
        shopButton.GetComponent<Button>().enabled = true;
        settingsButton.GetComponent<Button>().enabled = true;
    }
    //popup yes no for bonus star
    public void DontWantToWatchVideoForStar()
    {
        // Clearing the flag releases the waiting HighFivePressedCoroutine without a bonus. The
        // popup is closed only if it is showing.
        bonusPopupActive = false;
        if (bonusStarPopup.activeInHierarchy)
        {
            menuManager.ClosePopUpMenu(bonusStarPopup);
        }
    }
    public void WatchVideoForBonusStar()
    {
        // Only asks for the reward video with id 8. This method sets neither flag that ends the
        // high-five wait.
        ZenvirixCMS.Instance.IsVideoRewardAvailable(8);
    }
    public void RewardPlayerForWachedVideo()
    {
    }


    private void Update()
    {
        // A left click that leaves the EventSystem with no selected object drops the picked
        // plaster or food sprite. CreatePlaster and CreateFood then do nothing until a new pick is
        // made.
        if (Input.GetMouseButtonDown(0)) {
            if (EventSystem.current.currentSelectedGameObject == null) {
                clickedPlasterImage = null;
            }
        }
    }


}
