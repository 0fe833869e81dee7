// Scene 4 "DoctorMenu", built in code as Unity would load it: the patient menu with the waiting
// patients, the doctor menu, LevelManager with every field set, the patient templates with their
// items, holders and targets, the mini-games, the x-ray, the plaster and food plates and templates,
// and the settings popup that mutes the effects or the music.
// No game rule lives here.
using UnityEngine;
using UnityEngine.UI;

public static class DoctorScene
{
	public static void Build()
	{
		MenuManager canvas = Scenes.Canvas();
		GameObject c = canvas.gameObject;
		GameObject top = Scenes.Top(canvas);
		// created before the ShopManager: its Awake reads LevelManager.levelManager
		LevelManager lm = Kit.With<LevelManager>(Kit.Obj("LevelManager"));
		// missionItems starts as an empty list that the game fills itself.
		lm.menuManager = canvas;
		lm.missionItems = new System.Collections.Generic.List<GameObject>();

		GameObject patientMenu = lm.patientMenu = Kit.Obj("PatientMenu", c);
		// The doctor menu starts inactive while currentMenu is the patient menu, so the scene
		// opens on the patient menu.
		GameObject doctorMenu = lm.doctorMenu = Kit.Obj("DoctorMenu", c, 0, 0, false);
		canvas.currentMenu = patientMenu;
		// Each menu gets eight inactive backgrounds: index 0 holds Reception1 or Hospital1, and
		// index 7 holds Reception8 or Hospital8.
		lm.receptionBackgrounds = new GameObject[8];
		lm.hospitalBackgrounds = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			lm.receptionBackgrounds[i] = Kit.Img("Reception" + (i + 1), patientMenu, 0, 0, false).gameObject;
			lm.hospitalBackgrounds[i] = Kit.Img("Hospital" + (i + 1), doctorMenu, 0, 0, false).gameObject;
		}
		lm.patientesMenuPatientsHolder = Kit.Obj("PatientsHolder", patientMenu);
		Kit.Obj("Seats", lm.patientesMenuPatientsHolder);
		// Both play buttons call SetCurrentLevel with no argument, so they differ only in
		// position.
		lm.playPatientButton1 = Kit.Btn("PlayPatient1", patientMenu, () => lm.SetCurrentLevel(), -200, -700);
		lm.playPatientButton2 = Kit.Btn("PlayPatient2", patientMenu, () => lm.SetCurrentLevel(), 200, -700);
		Kit.Btn("BonusStar", patientMenu, () => lm.ShowVideoReward(), 300, 600);

		lm.doctorMenuPatientHolder = Kit.Obj("DoctorPatientHolder", doctorMenu);
		// The items bar starts inactive; HoldingItemOverItem.HoldingItemStartGame is one caller
		// that shows it.
		lm.itemsProgressbar = Bar("ItemsProgressBar", doctorMenu, false);
		lm.sparcleParticle = Kit.Obj("Sparkle", doctorMenu);
		lm.successParticle = Kit.Obj("SuccessParticle", doctorMenu);
		Kit.With<ParticleSystem>(lm.sparcleParticle);
		Kit.With<ParticleSystem>(lm.successParticle);
		lm.doctorMenuNativeAdHolder = Scenes.NativeAd("DoctorNativeAd", doctorMenu);
		lm.fixedThornAndWoundSprite = new Sprite("FixedWound");
		// Ten injury sprites, Injury0 to Injury9, sit at indices 0 to 9.
		lm.injuryImages = new Sprite[10];
		for (int i = 0; i < 10; i++)
			lm.injuryImages[i] = new Sprite("Injury" + i);

		// the x-ray, found by its Rendgen script over the patient's BrokenBone
		lm.rendgenItem = Kit.Box("Rendgen", doctorMenu, 400, 300, false);
		Kit.With<Animator>(lm.rendgenItem);
		// The x-ray tool starts inactive at (400,300) in the doctor menu and, like every draggable
		// here, drags at speed 20.
		Kit.With<ItemDragScritp>(lm.rendgenItem).draggingSpeed = 20;
		Kit.With<Rendgen>(lm.rendgenItem);

		// plates: a picked plate item makes a copy of its template, dropped on its place
		GameObject templates = Kit.Obj("Templates", null, 0, 0, false);
		// Plate returns the inactive scroll rect and hands back the plate holder through the out
		// field.
		lm.plastersScrollRect = Plate("PlastersScrollRect", doctorMenu, "Plaster", () => lm.CreatePlaster(), out lm.plastersPlateHolder);
		lm.foodScrollRect = Plate("FoodScrollRect", doctorMenu, "Food", () => lm.CreateFood(), out lm.foodPlateHolder);
		// The templates holder is inactive, so templates stay unseen. Their drop places live in
		// the doctor menu: PlasterPlace at (120,-220) and FoodPlace at (0,-100).
		lm.plaster = Template("Plaster", templates, Kit.Box("PlasterPlace", doctorMenu, 120, -220));
		lm.food = Template("Food", templates, Kit.Box("FoodPlace", doctorMenu, 0, -100));

		lm.transitionAnimationHolder = Kit.Obj("Transition", c);
		Kit.With<Animator>(lm.transitionAnimationHolder);
		// The star animation image is active from the start, at (0,300) on the canvas, with the
		// star count text as its child.
		lm.starAnimationHolder = Kit.Img("StarAnimation", c, 0, 300).gameObject;
		Kit.With<Animator>(lm.starAnimationHolder);
		lm.starsNumberEndHolder = Kit.Txt("StarsNumberEnd", lm.starAnimationHolder);
		lm.starParticlesHolder = Kit.Obj("StarParticles", c);
		Kit.With<ParticleSystem>(lm.starParticlesHolder);
		lm.newHospitalUnlockedAnimationHolder = Kit.Obj("NewHospitalUnlocked", c);
		Kit.With<Animator>(Kit.Img("NewHospitalAnimation", lm.newHospitalUnlockedAnimationHolder).gameObject);
		lm.bonusStarPopup = Kit.Img("BonusStarPopup", c, 0, 0, false).gameObject;
		Kit.Btn("WatchVideo", lm.bonusStarPopup, () => lm.WatchVideoForBonusStar(), -150, -200);
		Kit.Btn("NoThanks", lm.bonusStarPopup, () => lm.DontWantToWatchVideoForStar(), 150, -200);

		// the mini-games: menus of three pieces a player taps
		Game<CraneGameManager>(lm.craneGame = Kit.Obj("CraneGame", c, 0, 0, false), "Toy");
		// Each mini-game holder starts inactive on the canvas and carries its MiniGame script with
		// three tappable pieces.
		Game<MouthBacteriaItemGameManager>(lm.mouthBacteriaGame = Kit.Obj("MouthMiniGame", c, 0, 0, false), "MouthBacteria");
		Game<BonePuzzleManager>(lm.bonesPuzzleGame = Kit.Obj("BonesPuzzleGame", c, 0, 0, false), "Bone");
		// The bones bar is active but sits inside the inactive game holder. BonePuzzleManager
		// writes the fill of its child 0.
		lm.bonesGameProgressBar = Bar("BonesProgressBar", lm.bonesPuzzleGame, true);
		Game<TeethManager>(lm.teethGame = Kit.Obj("TeethGame", c, 0, 0, false), "Tooth");
		Game<MagicPotionManager>(lm.magicPotionGame = Kit.Obj("MagicPotionGame", c, 0, 0, false), "Potion");
		lm.potionPouringPosition = Kit.Obj("PouringPosition", lm.magicPotionGame, 0, 300);
		Game<SeekAndDestroyBacteriaGameManager>(lm.seekAndDestroyBacteriasGame = Kit.Obj("SeekAndDestroyBacterias", c, 0, 0, false), "Bacteria");
		lm.sewingWoundGame = Kit.Obj("SewingWound", c, 0, 0, false);
		// The sewing game's script sits on the NeedleControler child, not on the sewingWoundGame
		// holder that LevelManager keeps.
		Game<NeedleControls>(Kit.Obj("NeedleControler", lm.sewingWoundGame), "Stitch");

		// Two patient templates, cat then dog, both under the inactive templates holder.
		lm.deceasedCharacters = new GameObject[] { PatientTemplate("CatPatient", templates), PatientTemplate("DogPatient", templates) };

		// The shop comes after LevelManager, as the comment above LevelManager's creation
		// requires.
		ShopManager shop = Scenes.Shop(canvas);
		// The shop button and the settings button share the Top anchor, at (-90,-230) and
		// (90,-230).
		lm.shopButton = Scenes.ShopButton(canvas, shop, -90, -230).gameObject;
		GameObject settings = Kit.Img("SettingsPopUp", c, 0, 0, false).gameObject;
		// The sound buttons reach SoundManager.Instance only when clicked, not while the scene is
		// built.
		Kit.Btn("SoundOff", settings, () => SoundManager.Instance.TurnOffSound(), -150, 100);
		Kit.Btn("SoundOn", settings, () => SoundManager.Instance.TurnOnSound(), 150, 100);
		Kit.Btn("MusicOff", settings, () => SoundManager.Instance.TurnOffMusic(), -150, -100);
		Kit.Btn("MusicOn", settings, () => SoundManager.Instance.TurnOnMusic(), 150, -100);
		Kit.Btn("CloseSettings", settings, () => canvas.ClosePopUpMenu(settings), 0, -300);
		lm.settingsButton = Kit.Btn("SettingsButton", top, () => canvas.ShowPopUpMenu(settings), 90, -230).gameObject;
		Scenes.Banner(canvas);
	}

	// A bar: an Image whose child 0 is the fill Image.
	static GameObject Bar(string name, GameObject parent, bool active)
	{
		// The bar sits at y 700 with its fill as child 0, starting at 0. Callers reach the fill
		// through GetChild(0), so no child may be added before it.
		GameObject bar = Kit.Img(name, parent, 0, 700, active).gameObject;
		Kit.Img(name + "Fill", bar).fillAmount = 0;
		return bar;
	}

	static GameObject Plate(string name, GameObject menu, string item, UnityEngine.Events.UnityAction create, out GameObject plate)
	{
		// The scroll rect starts inactive at y -750 in the menu.
		GameObject scroll = Kit.Obj(name, menu, 0, -750, false);
		Kit.With<ScrollRect>(scroll);
		plate = Kit.Obj(item + "Plate", scroll);
		for (int i = 1; i <= 3; i++)
		{
			// x is -300 + 150i, so items 1 to 3 sit at -150, 0 and 150, and itemIndex runs from 1
			// to 3.
			ItemScript plateItem = Kit.With<ItemScript>(Kit.Img(item + i, plate, -300 + i * 150, 0).gameObject);
			plateItem.itemIndex = i;
			// A click first activates the plate item, then makes the copy. plateItem is declared
			// inside the loop, so each lambda keeps its own item.
			Kit.With<Button>(plateItem.gameObject).onClick.AddListener(() => { plateItem.ActivateItem(); create(); });
		}
		return scroll;
	}

	static GameObject Template(string name, GameObject templates, params GameObject[] places)
	{
		// Box gives the template a trigger collider, so the copies can touch their places.
		GameObject item = Kit.Box(name, templates);
		Kit.With<ItemDragScritp>(item).draggingSpeed = 20;
		Kit.With<DragItemToAppropriatePlace>(item).placesToDragItem = places;
		return item;
	}

	static void Game<T>(GameObject holder, string name) where T : MiniGame
	{
		T game = Kit.With<T>(holder);
		// Every mini-game gets exactly three pieces.
		game.pieces = new GameObject[3];
		for (int i = 0; i < 3; i++)
		{
			// piece is set to null first so the lambda can capture it; by the time a click runs,
			// it holds the button's object. The pieces sit at x -300, 0 and 300.
			GameObject piece = null;
			piece = Kit.Btn(name + (i + 1), holder, () => game.PieceTapped(piece), -300 + i * 300, 0).gameObject;
			game.pieces[i] = piece;
		}
	}

	// A tool, inactive until LevelManager starts it, on the tray beside the patient.
	static GameObject Item(string name, GameObject holder)
	{
		// Each tool starts inactive at (400,-400) under its holder.
		GameObject item = Kit.Box(name, holder, 400, -400, false);
		Kit.With<ItemDragScritp>(item).draggingSpeed = 20;
		return item;
	}

	static GameObject DragItem(string name, GameObject holder, params GameObject[] places)
	{
		GameObject item = Item(name, holder);
		Kit.With<DragItemToAppropriatePlace>(item).placesToDragItem = places;
		return item;
	}

	static GameObject HoldingItem(string name, GameObject holder, string target, float x, float y)
	{
		GameObject item = Item(name, holder);
		// The target box is made under the same holder at (x, y).
		Kit.With<HoldingItemOverItem>(item).target = Kit.Box(target, holder, x, y);
		return item;
	}

	// Targets: a holder of boxes the tool touches one by one.
	static GameObject Targets(string name, GameObject holder, string target, int count, float x, float y)
	{
		GameObject targets = Kit.Obj(name, holder);
		for (int i = 1; i <= count; i++)
			Kit.Box(target + i, targets, x + i * 50, y - i * 30);
		return targets;
	}

	// Place with a child 0 image (the sign that the item hides).
	static GameObject SignedPlace(string name, GameObject parent, string sign, float x, float y)
	{
		GameObject place = Kit.Box(name, parent, x, y);
		// The sign image is child 0 of the place.
		Kit.Img(sign, place);
		return place;
	}

	static GameObject PatientTemplate(string name, GameObject templates)
	{
		// The template root is an Image carrying both an Animator and the Patient script that the
		// fields below fill.
		GameObject root = Kit.Img(name, templates).gameObject;
		Kit.With<Animator>(root);
		Patient p = Kit.With<Patient>(root);
		p.mouth = Kit.Img("Mouth", root, 0, -100).gameObject;
		Kit.With<Animator>(p.mouth);
		p.nose = Kit.Img("Nose", root).gameObject;
		p.forhead = Kit.Img("Forhead", root, 0, 150).gameObject;
		foreach (string side in new[] { "Left", "Right" })
		{
			// The eyes sit at x -80 and 80, y 60. Each pupil is the eye's child, and its
			// EyesFollow reference is the eye.
			GameObject eye = Kit.Img(side + "Eye", root, side == "Left" ? -80 : 80, 60).gameObject;
			Kit.With<EyesFollow>(Kit.Img(side + "Pupil", eye).gameObject).reference = eye.transform;
		}
		// injuryImage is the image inside the InjuryBubble at (250,250), not the bubble itself.
		p.injuryImage = Kit.Img("InjuryImage", Kit.Img("InjuryBubble", root, 250, 250).gameObject).gameObject;
		p.notAnimatedObjectsHolder = Kit.Obj("NotAnimatedObjects", root);
		p.highfiveHand = Kit.Obj("HighFiveHand", root, 250, 0, false);
		// The high-five button sits in an inactive hand and reaches LevelManager through its
		// static field when clicked.
		Kit.Btn("HighFive", Kit.Img("Hand", p.highfiveHand).gameObject, () => LevelManager.levelManager.HighFivePressed());
		p.removedThorns = Kit.Obj("RemovedThorns", root, -400, -400, false);
		p.removedCreatures = Kit.Obj("RemovedCreatures", root, -400, -400, false);
		// thermometerProgressBar is the fill child; its bar parent starts inactive at (-400,200).
		p.thermometerProgressBar = Kit.Img("ThermometerFill", Kit.Img("ThermometerBar", root, -400, 200, false).gameObject).gameObject;

		// group 0: thermometer, ice bag, nose drops, spoon
		GameObject h = p.thermometerHolder = Kit.Obj("ThermometerHolder", root);
		// Of the DragItems here, the thermometer is the only one with justDropItem set; its target
		// sits at (0,-100) under its holder.
		p.thermometerItem = DragItem("ThermometerItem", h, Kit.Box("ThermometerTarget", h, 0, -100));
		p.thermometerItem.GetComponent<DragItemToAppropriatePlace>().justDropItem = true;
		// The ice bag lives under notAnimatedObjectsHolder, while its target, with the Fever sign
		// as child 0, is on the forehead.
		p.iceBag = DragItem("IceBag", p.notAnimatedObjectsHolder, SignedPlace("IceBagTarget", p.forhead, "Fever", 0, 0));
		h = p.noseDropsHolder = Kit.Obj("NoseDropsHolder", root);
		p.noseDropsBottle = HoldingItem("NoseDropsBottle", h, "NoseTarget", 0, 0);
		h = p.sirupHolder = Kit.Obj("SirupHolder", root);
		p.spoon = DragItem("Spoon", h, Kit.Box("SpoonTarget", h, 0, -110));
		Kit.With<Animator>(p.spoon);
		// group 1: pincette, tick bottle, creme, cotton stick
		h = p.pinceteThornsHolder = Kit.Obj("PinceteThornsHolder", root);
		PincetteItem pincette = Kit.With<PincetteItem>(p.pincetteItem = Item("PincetteItem", h));
		// The pincette has three Thorn targets, and removed thorns go under removedThorns.
		pincette.targetsHolder = Targets("Thorns", h, "Thorn", 3, -250, -200);
		pincette.removedHolder = p.removedThorns;
		h = p.tickRemoveHolder = Kit.Obj("TickRemoveHolder", root);
		// The tick bottle uses ShawingItem with two Tick targets, starting from (100,0).
		Kit.With<ShawingItem>(p.tickRemovalBottle = Item("TickRemovalBottle", h)).targetsHolder = Targets("Ticks", h, "Tick", 2, 100, 0);
		h = p.cremeHolder = Kit.Obj("CremeHolder", root);
		p.cremeItem = HoldingItem("Creme", h, "CremeTarget", -150, 50);
		h = p.cottonStickHolder = Kit.Obj("CottonStickHolder", root);
		p.cottonStickItem = HoldingItem("CottonStickItem", h, "CottonStickTarget", -200, 60);
		// group 2: ear lamp, (seek and destroy), cotton piece
		p.eyeDropsHolder = Kit.Obj("EyeDropsHolder", root);
		h = p.earLampHolder = Kit.Obj("EarLampHolder", root);
		p.earLamp = HoldingItem("EarLamp", h, "EarTarget", 200, 60);
		h = p.cottonHolder = Kit.Obj("CottonHolder", root);
		p.cottonPieceItem = DragItem("CottonPiece", h, SignedPlace("CottonPlace", h, "EarWax", 200, 40));
		// group 3: (mouth bacteria), mouth spray
		h = p.mouthSprayHolder = Kit.Obj("MouthSprayHolder", root);
		p.mouthSpray = HoldingItem("MouthSpray", h, "MouthSprayTarget", 0, -90);
		// group 4: clamp, (magic potion), vakcine
		h = p.removeCreaturesHolder = Kit.Obj("RemoveCreaturesHolder", root);
		// The clamp follows the pincette pattern: three Creature targets, moved to
		// removedCreatures.
		PincetteItem clamp = Kit.With<PincetteItem>(p.clampItem = Item("ClampItem", h));
		clamp.targetsHolder = Targets("Creatures", h, "Creature", 3, -100, -150);
		clamp.removedHolder = p.removedCreatures;
		h = p.vakcineHolder = Kit.Obj("VakcineHolder", root);
		p.vakcineItem = DragItem("Vakcine", h, Kit.Box("VakcinePlace", h, -200, -150));
		Kit.With<Animator>(p.vakcineItem);
		// group 5: shaver, alcohol cotton, needle, (sewing), needle, (sewing), (plasters)
		h = p.shawingHolder = Kit.Obj("ShawingHolder", root);
		Kit.With<ShawingItem>(p.shawingItem = Item("ShawingItem", h)).targetsHolder = Targets("HairPatches", h, "Hair", 2, 70, -190);
		h = p.alcoholCottonHolder = Kit.Obj("AlcoholCottonHolder", root);
		p.alcoholCotonItem = HoldingItem("AlcoholCoton", h, "AlcoholTarget", 120, -220);
		h = p.needleHolder = Kit.Obj("NeedleHolder", root);
		// Both needle places share the name ShawingWound, at (120,-220) and (170,-250). The first
		// sits where AlcoholTarget sits.
		p.needleItem = DragItem("Needle", h, Kit.Box("ShawingWound", h, 120, -220), Kit.Box("ShawingWound", h, 170, -250));
		// group 6: ultrasound, (crane), (food)
		h = p.ultrasoundHolder = Kit.Obj("UltrasoundHolder", root);
		p.ultraSoundItem = HoldingItem("UltraSound", h, "UltraSoundTarget", 0, -250);
		// group 7: (x-ray), (bones puzzle), bandage
		h = p.bandageHolder = Kit.Obj("BandageHolder", root);
		// BrokenBone, BandagePlace and BandageImage all sit at (-150,-300). BrokenBone is the box
		// the x-ray is held over.
		Kit.Box("BrokenBone", h, -150, -300);
		p.bandagePlace = Kit.Box("BandagePlace", h, -150, -300);
		p.bandageImageHolder = Kit.Img("BandageImage", h, -150, -300).gameObject;
		Kit.With<Animator>(p.bandageImageHolder);
		p.bandageItem = DragItem("BandageItem", h, p.bandagePlace);
		return root;
	}
}
