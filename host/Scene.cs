/*
 * Builds the whole scene in code. This covers the persistent root objects with their fields wired
 * to one another, the UI root whose navigation controller holds one panel prefab per GameState,
 * and the tattoo prefab. Roots are made inactive and activated together only at the end of Build.
 * Prefabs stay inactive and are recorded in prefabs. Each art slot gets its own blank texture, and
 * a fill method for each panel lays out the children and field values that the panel's script
 * reads.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using unitycoder_TattooPaint;

/// <summary>
/// Builds in code what the game's scene holds: the persistent objects and one inactive panel prefab
/// for each GameState, with the inspector values that their scripts read. Scene art is a blank
/// texture named for its role.
/// </summary>
public static class Scene
{
	// Prefabs are assets, not part of the scene: the host never looks inside them.
	public static readonly List<GameObject> prefabs = new List<GameObject>();
	/// <summary>
	/// The live panels are added under this object by GameNavigationController, and the host reads
	/// its children as the panel stack.
	/// </summary>
	public static GameObject uiRoot;

	/// <summary>
	/// The order here is the order of the Lock objects in TattooMakingPanel.lockedCategories.
	/// </summary>
	static readonly string[] lockedCategoryNames = { "HennaTattoos", "StarsTattoos", "WingsTattoos", "CrossTattoos" };

	public static void Build()
	{
		// Build runs again on every Host.Start, so the prefabs from the previous build are
		// forgotten first.
		prefabs.Clear();
		var roots = new List<GameObject>();
		GameObject Root(string name)
		{
			GameObject go = Inactive(name);
			roots.Add(go);
			return go;
		}

		Root("Main Camera").AddComponent<Camera>().gameObject.tag = "MainCamera";
		TattooPaint paint = Root("TattooPaint").AddComponent<TattooPaint>();
		GameObject manager = Root("GameManager");
		manager.tag = "GameManager";
		// The manager is handed the TattooPaint built just above, so that root must be created
		// first.
		manager.AddComponent<GameManager>().tattooPaint = paint;
		Root("InAppPurchases").AddComponent<InAppPurchases>();
		GameObject sound = Root("SoundManager");
		SoundManager soundManager = sound.AddComponent<SoundManager>();
		// Each sound gets its own child AudioSource, so stopping the machine loop leaves the click
		// alone.
		soundManager.buttonClickSource = Make("ButtonClick", sound).AddComponent<AudioSource>();
		soundManager.machineSource = Make("MachineLoop", sound).AddComponent<AudioSource>();
		Root("AdvertisementManager").AddComponent<AdvertisementManager>();

		GameObject shine = Root("ShineParticles");
		shine.AddComponent<EmitShineParticles>();
		shine.AddComponent<ParticleSystem>();
		shine.AddComponent<ParticleEmitter>();
		shine.AddComponent<AudioSource>();
		shine.AddComponent<Renderer>().sharedMaterial = new Material { name = "Shine" };
		shine.AddComponent<SetRenderQueueParticles>().renderQueue = 3100;

		DailyBonusZalvoVo dailyBonus = Root("DailyBonus").AddComponent<DailyBonusZalvoVo>();
		// There are six slots, matching the six names, the six textures made from them and
		// DBitemsCount.
		dailyBonus.hoursSlots = new[] { 24, 24, 48, 48, 72, 72 };
		dailyBonus.itemsName = new[] { "Tribal Tattoo", "Animal Tattoo", "Floral Tattoo", "Geometrical Tattoo", "Heart Tattoo", "Heart Tattoo" };
		dailyBonus.itemsTextures = dailyBonus.itemsName.Select(Art).ToArray();
		dailyBonus.DBitemsCount = 6;

		uiRoot = Root("UI Root");
		// The order must follow GameState, because a panel is looked up by (int)state: eleven
		// entries, from MainMenu at 0 to StoreCongratsPopup at 10. A null fill leaves the panel
		// with only its script.
		uiRoot.AddComponent<GameNavigationController>().panelPrefabs = new[] {
			Panel<MainMenuPanel>("MainMenu", MainMenu),
			Panel<SelectionScreenPanel>("SelectionPanel", Selection),
			Panel<TattooMakingPanel>("TattooMakerPanel", TattooMaker),
			Panel<StorePanel>("Store", Store),
			Panel<DailyBonusPopup>("DailyBonusPopup", null),
			Panel<RateScript>("RateUs", RateUs),
			Panel<PrivacyPolicyPanel>("PrivacyPolicy", null),
			Panel<WatchVideoPopup>("WatchVideoPopUp", (p, w) => { w.imageHolder = Picture(Make("Image", p), "none"); w.imageName = Label(p); }),
			Panel<TryLaterVideoPopup>("TryLaterVideoPopup", null),
			Panel<CongratzPopup>("Congratulations", (p, c) => { c.imageHolder = Picture(Make("Image", p), "none"); c.imageName = Label(p); Fade(p); }),
			Panel<StoreCongratzPopup>("StoreCongratsPopup", (p, c) => Fade(p)),
		};

		// Roots are activated only after every root and prefab has been filled, in the order they
		// were created.
		foreach (GameObject go in roots)
			go.SetActive(true);
	}

	// Built inactive, so no Awake runs before its fields are set.
	static GameObject Inactive(string name)
	{
		GameObject go = new GameObject(name);
		go.SetActive(false);
		return go;
	}

	static GameObject Prefab(string name)
	{
		GameObject go = Inactive(name);
		prefabs.Add(go);
		return go;
	}

	/// <summary>
	/// The fill may be null. When present, it receives the prefab and its panel component while
	/// both are still inactive.
	/// </summary>
	static GameObject Panel<T>(string name, System.Action<GameObject, T> fill) where T : BasePanel, new()
	{
		GameObject go = Prefab(name);
		T panel = go.AddComponent<T>();
		fill?.Invoke(go, panel);
		return go;
	}

	static GameObject Make(string name, GameObject parent, bool active = true)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		go.transform.parent = parent.transform;
		return go;
	}

	/// <summary>
	/// Every call makes a new 32x32 texture, so two slots with the same role never share one.
	/// </summary>
	static Texture2D Art(string role)
	{
		return new Texture2D(32, 32) { name = role };
	}

	static UITexture Picture(GameObject go, string role)
	{
		UITexture texture = go.AddComponent<UITexture>();
		// The role "none" gives no texture, for holders that are filled later, as WatchVideoPopup
		// does in Start.
		texture.mainTexture = role == "none" ? null : Art(role);
		return texture;
	}

	static UILabel Label(GameObject panel)
	{
		return Make("Name", panel).AddComponent<UILabel>();
	}

	static void Fade(GameObject panel)
	{
		panel.AddComponent<TweenAlpha>().enabled = false;
	}

	// Cells named first… with their picture on the cell and child 0 the lock.
	static GameObject[] Cells(GameObject parent, int first, int count, string art)
	{
		return Enumerable.Range(first, count).Select(i => {
			GameObject cell = Make(i.ToString(), parent);
			Picture(cell, art + " " + i);
			Make("Lock", cell);
			return cell;
		}).ToArray();
	}

	// Design cells "1"…"count": child 0 "Tattoo" with the picture, child 1 the lock.
	static GameObject[] Designs(GameObject grid, int count)
	{
		// The picture takes the grid's name, so cell 3 of FloralTattoos shows "FloralTattoos 3".
		return Enumerable.Range(1, count).Select(i => {
			GameObject cell = Make(i.ToString(), grid);
			Picture(Make("Tattoo", cell), grid.name + " " + i);
			Make("Lock", cell);
			return cell;
		}).ToArray();
	}

	static void MainMenu(GameObject p, MainMenuPanel m)
	{
		m.musicOff = Make("MusicOff", p);
		m.musicOn = Make("MusicOn", p);
	}

	static void Selection(GameObject p, SelectionScreenPanel s)
	{
		s.girls = Cells(Make("Girls", p), 0, 4, "Girl");
		s.starBurst = Make("StarBurst", p, false);
		s.starBurst2 = Make("StarBurst2", p, false);
	}

	static void Store(GameObject p, StorePanel s)
	{
		// These are five textures in the same order as the five watch-video buttons below, index
		// for index.
		s.itemsTextures = new[] { "Henna Category", "Stars Category", "Wings Category", "Cross Category", "Erica" }.Select(Art).ToArray();
		s.watchVideoButtons = new[] { "HennaButton", "StarsButton", "WingsButton", "CrossButton", "EricaButton" }.Select(n => {
			GameObject button = Make(n, p);
			button.AddComponent<UIButton>();
			// The array holds the UITexture on each button; the UIButton sits beside it on the
			// same object.
			return Picture(button, "Watch Video Button");
		}).ToArray();
		s.buyButton = Make("BuyButton", p).AddComponent<UIButton>();
		Picture(s.buyButton.gameObject, "Buy Button");
		s.watchButtonGreyed = Art("Watch Video Button Greyed");
		s.buyButtonGreyed = Art("Buy Button Greyed");
	}

	static void RateUs(GameObject p, RateScript r)
	{
		r.emptyStar = Art("Empty Star");
		r.fullStar = Art("Full Star");
		r.starsRoot = Make("Stars", p);
		// Stars 1 to 5 are placed under Stars, each starting with the empty-star texture.
		for (int i = 1; i <= 5; i++)
			Make(i.ToString(), r.starsRoot).AddComponent<UITexture>().mainTexture = r.emptyStar;
	}

	static void TattooMaker(GameObject p, TattooMakingPanel t)
	{
		t.mirandaTexture = Art("Miranda");
		t.lockedCategoryTextures = new[] { "Locked Category", "Henna Category", "Stars Category", "Wings Category", "Cross Category" }.Select(Art).ToArray();
		t.bgTexture = Picture(Make("Background", p), "Default Background");

		t.girlScale = Vector3.one * 0.8f;
		t.girlPositions = new[] { new Vector3(0, -100, 0), new Vector3(0, 100, 0) };
		t.girlCharacter = Make("Girl", p);
		t.girlCharacter.transform.localScale = t.girlScale;
		t.girlCharacter.AddComponent<UIPanel>();
		t.girlTexture = Make("GirlTexture", t.girlCharacter).AddComponent<UITexture>();
		t.tattooParentUpper = Make("UpperTattooContainer", t.girlCharacter);
		t.tattooParentMiddle = Make("MiddleTattooContainer", t.girlCharacter);
		// bodyColliders and tapGuides both list the upper part first, then the middle.
		t.bodyColliders = new[] { t.tattooParentUpper.AddComponent<BoxCollider>(), t.tattooParentMiddle.AddComponent<BoxCollider>() };
		t.bedSheetPanel = Make("BedSheet", p);
		t.tapGuides = new[] { Make("UpperTapGuide", p), Make("MiddleTapGuide", p) };

		t.tattooGrid = Make("TattooGrid", p);
		GameObject categories = Make("Categories", t.tattooGrid);
		// The array holds each category button's Lock child, not the button itself.
		t.lockedCategories = lockedCategoryNames.Select(n => {
			GameObject button = Make(n, categories);
			Picture(button, "Locked Category");
			return Make("Lock", button);
		}).ToArray();
		GameObject[] Grid(string name, int count) => Designs(Make(name, t.tattooGrid, false), count);
		t.animalTattoosInGrid = Grid("AnimalsTattoos", 25);
		t.floralTattoosInGrid = Grid("FloralTattoos", 12);
		t.tribalTattoosInGrid = Grid("TribalTattoos", 12);
		t.geometricalTattoosInGrid = Grid("GeometricalTattoos", 12);
		t.heartsTattoosInGrid = Grid("HeartsTattoos", 12);
		t.hennaTattoosInGrid = Grid("HennaTattoos", 12);
		t.starsTattoosInGrid = Grid("StarsTattoos", 12);
		t.crossTattoosInGrid = Grid("CrossTattoos", 12);
		t.wingsTattoosInGrid = Grid("WingsTattoos", 12);
		// Each grid object is recovered as the parent of its first cell, in the same order as the
		// cell arrays above.
		t.tattoosCategoryGrids = new[] { t.animalTattoosInGrid, t.floralTattoosInGrid, t.tribalTattoosInGrid, t.geometricalTattoosInGrid, t.heartsTattoosInGrid,
			t.hennaTattoosInGrid, t.starsTattoosInGrid, t.crossTattoosInGrid, t.wingsTattoosInGrid }.Select(cells => cells[0].transform.parent.gameObject).ToArray();

		t.tattooColorGrid = Make("ColorGrid", p, false);
		// There are 27 colour cells, "0" to "26", one for each ink. Ink i has red (i%3)/2, green
		// (i/3%3)/2 and blue (i/9)/2 in integer steps. So i=5 gives (1, 0.5, 0) and i=26 gives
		// white.
		t.colorsInGrid = Cells(t.tattooColorGrid, 0, 27, "Color");
		// A 3x3x3 cube of inks, black first.
		t.tattooColors = Enumerable.Range(0, 27).Select(i => new Color(i % 3 / 2f, i / 3 % 3 / 2f, i / 9 / 2f)).ToArray();

		t.tattooAdjustGrid = Make("AdjustGrid", p, false);
		t.openLockObject = Make("OpenLock", t.tattooAdjustGrid);
		// At the start the open lock shows and the closed lock is hidden.
		t.closeLockObject = Make("CloseLock", t.tattooAdjustGrid, false);
		t.tattooMachinePanel = Make("MachinePanel", p, false);
		GameObject machine = Make("PaintMachine", t.tattooMachinePanel);
		machine.AddComponent<UIDragObject>();
		t.paintMachine = machine.transform;
		// The machine's place starts at the first girl position.
		t.machinePosition = t.girlPositions[0];
		t.machineDot = Make("MachineDot", machine, false);
		t.machineSlotColor = Picture(Make("MachineSlot", t.tattooMachinePanel), "Machine Slot");

		t.toolsGrid = Make("Tools", p, false);
		TweenScale patternTween = Make("PatternButton", t.toolsGrid).AddComponent<TweenScale>();
		GameObject colorButton = Make("ColorButton", t.toolsGrid);
		t.tattooColorButton = colorButton.AddComponent<UIButton>();
		t.buttonTweens = new[] { patternTween, colorButton.AddComponent<TweenScale>() };
		foreach (TweenScale tween in t.buttonTweens)
			tween.enabled = false;

		t.bgsGrid = Make("BackgroundsGrid", p);
		// Backgrounds are numbered from 1, unlike the girls and colours, which start at 0.
		t.backgroundsList = Cells(t.bgsGrid, 1, 12, "Background");
		t.backgroundsButton = Make("BackgroundsButton", p);
		t.doneButton2 = Make("DoneButton2", p);
		t.finalScreen = Make("FinalScreen", p, false);
		t.nextCharacterButton = Make("NextCharacterButton", t.finalScreen);
		t.unlockCharacterButton = Make("UnlockCharacterButton", t.finalScreen);
		t.handGesture = Make("HandGesture", p, false);
		t.dragHint = Make("DragHint", p, false);

		// The tattoo: a collider and drag on the root, child 0 the canvas that is painted, child 1
		// the pattern.
		GameObject tattoo = Prefab("Tattoo");
		// The collider and the drag sit on the tattoo's root, so a drag moves the canvas and the
		// pattern together.
		tattoo.AddComponent<BoxCollider>();
		tattoo.AddComponent<UIDragObject>();
		GameObject canvas = Make("Canvas", tattoo);
		SetRenderQueue queue = canvas.AddComponent<SetRenderQueue>();
		queue.ren = canvas.AddComponent<Renderer>();
		queue.ren.sharedMaterial = new Material { name = "Tattoo" };
		queue.tattooTexture = canvas.AddComponent<UITexture>();
		Picture(Make("Tattoo", tattoo), "none");
		t.tattooPrefab = tattoo;

		SurprizeBox box = Make("SurprizeBox", p).AddComponent<SurprizeBox>();
		// Five categories, whose textures are named by the same strings, index for index.
		box.categoriesText = new[] { "Erica", "Henna Category", "Stars Category", "Wings Category", "Cross Category" };
		box.categoriesTextures = box.categoriesText.Select(Art).ToArray();
	}
}
