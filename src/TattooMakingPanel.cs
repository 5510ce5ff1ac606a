/*
 * Runs the tattoo-design screen. Start loads the selected girl's texture and hides the lock
 * overlays of unlocked tattoos, backgrounds, colours and categories, then gives the paint machine
 * transform to the shared tattoo painter. The player taps a body container to zoom in, picks a
 * category and then a tattoo. That spawns a draggable copy under the upper or middle parent;
 * fixing it in place enables colour choice and painting. Locked items are written into
 * InAppPurchases and the watch-video popup is pushed. The tattoo, tattooLocked, paintingStarted,
 * activeBodyPortion and currentTattooCategory fields carry state between these click handlers.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class TattooMakingPanel : BasePanel
{
	/// <summary>
	/// Picture shown in the unlock popup when OnUnlockCharacterClicked offers characterList[2].
	/// </summary>
	public Texture mirandaTexture;
	/// <summary>
	/// Index 0 is the picture for a locked category; index n + 1 is the picture for category n, so
	/// this array needs one more entry than tattooCategoriesList.
	/// </summary>
	public Texture[] lockedCategoryTextures;
	public GameObject nextCharacterButton;
	public GameObject unlockCharacterButton;
	/// <summary>
	/// List the last tattoo click or background click chose from; OnTattooItemClicked indexes it to
	/// pick the item offered in the unlock popup.
	/// </summary>
	private List<BaseItem> itemsToUnlock;
	/// <summary>
	/// Local position the paint machine is put back to each time a new tattoo is placed.
	/// </summary>
	public Vector3 machinePosition;

	public GameObject handGesture;
	/// <summary>
	/// Starts true, so the hand gesture appears only for the first tattoo placed while this panel
	/// instance lives.
	/// </summary>
	private bool gestureShown = true;

	public GameObject[] backgroundsList;

	/// <summary>
	/// Each tattoo grid below pairs cell n with entry n of the matching GameManager list, and child
	/// 1 of each cell is the lock overlay.
	/// </summary>
	public GameObject[] animalTattoosInGrid;
	public GameObject[] floralTattoosInGrid;
	public GameObject[] tribalTattoosInGrid;
	public GameObject[] geometricalTattoosInGrid;
	public GameObject[] heartsTattoosInGrid;
	public GameObject[] hennaTattoosInGrid;
	public GameObject[] starsTattoosInGrid;
	public GameObject[] crossTattoosInGrid;
	public GameObject[] wingsTattoosInGrid;
	/// <summary>
	/// Unlike the tattoo grids, child 0 of each colour cell is its lock overlay.
	/// </summary>
	public GameObject[] colorsInGrid;

	/// <summary>
	/// Each entry is a lock overlay whose parent UITexture shows the category button picture.
	/// </summary>
	public GameObject[] lockedCategories;

	public GameObject doneButton2;
	public GameObject finalScreen;

	public UITexture girlTexture;
	public GameObject tattooPrefab;
	public GameObject tattooParentUpper;
	public GameObject tattooParentMiddle;
	public GameObject tattooGrid;
	public GameObject tattooColorGrid;
	/// <summary>
	/// Indexed by the numeric name of a colour button; entry 0 is the machine's starting colour.
	/// </summary>
	public Color[] tattooColors;
	public GameObject tattooAdjustGrid;
	public GameObject tattooMachinePanel;
	public UIButton tattooColorButton;
	/// <summary>
	/// Entry 0 is enabled after a body part is tapped. Entry 1 is enabled once the tattoo is fixed
	/// in place and disabled when the colour grid button is pressed.
	/// </summary>
	public TweenScale[] buttonTweens;
	/// <summary>
	/// Entry 0 belongs to the upper body and entry 1 to the middle body; each is hidden when that
	/// part is tapped.
	/// </summary>
	public GameObject[] tapGuides;
	public GameObject toolsGrid;
	public UITexture machineSlotColor;
	public GameObject machineDot;
	public GameObject openLockObject;
	public GameObject closeLockObject;
	public GameObject dragHint;
	public Transform paintMachine;
	/// <summary>
	/// Set when the tattoo is fixed in place. OnDoneButtonClicked reads it to choose between
	/// keeping the tattoo and deleting it.
	/// </summary>
	private bool paintingStarted = false;

	public GameObject[] tattoosCategoryGrids;
	public UITexture bgTexture;
	public GameObject bgsGrid;
	public GameObject bedSheetPanel;
	public GameObject girlCharacter;
	/// <summary>
	/// Zoomed-in girl positions: entry 0 for the upper body, entry 1 for the middle body.
	/// </summary>
	public Vector3[] girlPositions;
	/// <summary>
	/// Scale the girl and bed sheet return to when Done is pressed.
	/// </summary>
	public Vector3 girlScale;
	/// <summary>
	/// The two tap targets for the body parts; they are disabled while zoomed in and re-enabled by
	/// OnDoneButtonClicked.
	/// </summary>
	public BoxCollider[] bodyColliders;
	public GameObject backgroundsButton;

	/// <summary>
	/// The single tattoo currently being placed, or null; every adjust, lock and delete handler
	/// acts on this object.
	/// </summary>
	GameObject tattoo;
	/// <summary>
	/// 0 places new tattoos under tattooParentUpper, 1 under tattooParentMiddle.
	/// </summary>
	int activeBodyPortion = 0;
	/// <summary>
	/// While true, the expand, shrink and rotate buttons do nothing.
	/// </summary>
	bool tattooLocked = false;
	/// <summary>
	/// Name of the last clicked category button. It selects the GameManager list and the Resources
	/// folder for tattoo clicks; while it is null, tattoo clicks are ignored.
	/// </summary>
	string currentTattooCategory = null;

	void Start()
	{
		// Unused assets are unloaded and a collection is forced before this screen loads its own
		// textures.
		Resources.UnloadUnusedAssets ();
		GC.Collect ();

		GameManager.Instance.inPaintingMode = false;

		paintingStarted = false;
		currentTattooCategory = null;

		activeBodyPortion = 0;
		// The path is built from the selected index; for example, index 1 loads "Girls/Girl-1".
		girlTexture.mainTexture = Resources.Load<Texture> ("Girls/Girl-" + GameManager.Instance.selectedCharacterIndex);
		// The same texture is set as the panel's clip texture, so the panel's contents are masked
		// by the girl image.
		girlCharacter.GetComponent<UIPanel> ().clipTexture = (Texture2D)girlTexture.mainTexture;
		machineSlotColor.color = tattooColors [0];

		// The colour button stays disabled until OnLockOpenButtonClicked enables it.
		tattooColorButton.isEnabled = false;

		InitializeTattoosList ();
		InitializeBackgroundsList ();
		InitializeColorList ();
		InitializeCategoryList ();

		// The painter moves this transform, and OnTattooItemClicked resets its position.
		GameManager.Instance.tattooPaint.paintMachine = paintMachine;

		GoogleAnalytics.LogScreenView ("TattooMakingScreen");

		// The next/unlock buttons follow Miranda, characterList[2], the character that the unlock
		// button unlocks; InitializeBackgroundsList and OnDoneButton2Clicked set them the same way.
		if(GameManager.Instance.characterList[2].isLocked == false){
			nextCharacterButton.SetActive(true);
			unlockCharacterButton.SetActive(false);
		}
		else{
			nextCharacterButton.SetActive(false);
			unlockCharacterButton.SetActive (true);
		}

	}


	/// <summary>
	/// Walks colorList by index, so colorsInGrid needs at least colorList.Count entries. Overlays
	/// of locked colours are left as they are.
	/// </summary>
	public void InitializeColorList(){

		for (int i = 0; i < GameManager.Instance.colorList.Count; i++) {
			if (GameManager.Instance.colorList [i].isLocked == false) {
				colorsInGrid [i].transform.GetChild (0).gameObject.SetActive (false);
			}
		}
	}

	/// <summary>
	/// The character check at the top runs before the backgrounds loop and sets the button state
	/// again from Miranda, as Start does.
	/// </summary>
	public void InitializeBackgroundsList(){
		if (GameManager.Instance.characterList [2].isLocked == false) {
			nextCharacterButton.SetActive(true);
			unlockCharacterButton.SetActive(false);
		} else {
			nextCharacterButton.SetActive(false);
			unlockCharacterButton.SetActive(true);
		}


		// count is the position in backgroundList and the matching index into backgroundsList,
		// whose child 0 is the lock overlay.
		int count = 0;
		foreach (BaseItem item in GameManager.Instance.backgroundList) {
			if (item.isLocked == false) {
				backgroundsList [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	/// <summary>
	/// For an unlocked category n, the button shows lockedCategoryTextures[n + 1] and its parent is
	/// switched on; for a locked one it shows entry 0. The overlay object is hidden in both cases,
	/// so the button picture alone shows the state. For example, unlocked category 2 shows entry 3.
	/// </summary>
	public void InitializeCategoryList(){
		int count = 0;
		foreach (BaseItem item in GameManager.Instance.tattooCategoriesList) {
			if (item.isLocked == false) {
				lockedCategories [count].transform.parent.GetComponent<UITexture>().mainTexture = lockedCategoryTextures [count+1];
				lockedCategories [count].transform.parent.gameObject.SetActive (true);
				lockedCategories [count].SetActive (false);
			} else {
				lockedCategories [count].transform.parent.GetComponent<UITexture>().mainTexture = lockedCategoryTextures [0];
				lockedCategories [count].SetActive (false);
			}
				
			count++;
		}
	}

	/// <summary>
	/// Only the Henna, Stars, Wings and Cross buttons are handled, mapped to tattooCategoriesList
	/// entries 0 to 3; any other name does nothing. An unlocked category swaps itemToOn for
	/// itemToOff. A locked one fills the purchase fields, with texture index = list index + 1 as in
	/// InitializeCategoryList, and pushes the video popup.
	/// </summary>
	public void OnCategoryClicked(GameObject categoryClicked, GameObject itemToOn, GameObject itemToOff){


		string cat = categoryClicked.name;
		if (cat == "HennaTattoos") {
			if (GameManager.Instance.tattooCategoriesList [0].isLocked == false) {
				itemToOn.SetActive (true);
				itemToOff.SetActive (false);
			} else {

				InAppPurchases.Instance.itemToUnlock = GameManager.Instance.tattooCategoriesList [0];
				InAppPurchases.Instance.itemToUnlockText = "Henna Category";
				InAppPurchases.Instance.itemToUnlockTexture = lockedCategoryTextures [1];
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}

		} else if (cat == "StarsTattoos") {
			if (GameManager.Instance.tattooCategoriesList [1].isLocked == false) {
				itemToOn.SetActive (true);
				itemToOff.SetActive (false);
			} else {
				InAppPurchases.Instance.itemToUnlock = GameManager.Instance.tattooCategoriesList [1];
				InAppPurchases.Instance.itemToUnlockText = "Stars Category";
				InAppPurchases.Instance.itemToUnlockTexture = lockedCategoryTextures [2];
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}

		} else if (cat == "WingsTattoos") {
			if (GameManager.Instance.tattooCategoriesList [2].isLocked == false) {
				itemToOn.SetActive (true);
				itemToOff.SetActive (false);
			} else {
				InAppPurchases.Instance.itemToUnlock = GameManager.Instance.tattooCategoriesList [2];
				InAppPurchases.Instance.itemToUnlockText = "Wings Category";
				InAppPurchases.Instance.itemToUnlockTexture = lockedCategoryTextures [3];
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}


		} else if (cat == "CrossTattoos") {

			if (GameManager.Instance.tattooCategoriesList [3].isLocked == false) {
				itemToOn.SetActive (true);
				itemToOff.SetActive (false);
			} else {
				InAppPurchases.Instance.itemToUnlock = GameManager.Instance.tattooCategoriesList [3];
				InAppPurchases.Instance.itemToUnlockText = "Cross Category";
				InAppPurchases.Instance.itemToUnlockTexture = lockedCategoryTextures [4];
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		}
	}


	/// <summary>
	/// Nine passes, one per tattoo category, each hiding child 1 of grid cell n when list entry n
	/// is unlocked. Overlays of locked items are not switched back on.
	/// </summary>
	public void InitializeTattoosList(){

		int count = 0;
		foreach (BaseItem item in GameManager.Instance.animalsTattoosList) {
			if (item.isLocked == false) {
				animalTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.geometricalTattoosList) {
			if (item.isLocked == false) {
				geometricalTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.floralTattoosList) {
			if (item.isLocked == false) {
				floralTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.tribalTattoosList) {
			if (item.isLocked == false) {
				tribalTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.heartsTattoosList) {
			if (item.isLocked == false) {
				heartsTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.hennaTattoosList) {
			if (item.isLocked == false) {
				hennaTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.starsTattoosList) {
			if (item.isLocked == false) {
				starsTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.crossTattoosList) {
			if (item.isLocked == false) {
				crossTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}

		count = 0;
		foreach (BaseItem item in GameManager.Instance.wingsTattoosList) {
			if (item.isLocked == false) {
				wingsTattoosInGrid [count].transform.GetChild (1).gameObject.SetActive (false);
			}
			count++;
		}


	}

	/// <summary>
	/// Must run before OnTattooItemClicked. The clicked object's name must match a branch string
	/// there and a folder under Resources/BodyTattoos.
	/// </summary>
	public void SetCurrentTattooCategory(GameObject categoryClicked){
		SoundManager.Instance.PlayButtonClickSound ();
		currentTattooCategory = categoryClicked.name;
	}

	/// <summary>
	/// Tapping UpperTattooContainer hides the bed sheet. Tapping MiddleTattooContainer moves the
	/// bed sheet to the same zoom position as the girl. Both disable the two body colliders, so the
	/// other part can't be tapped while zoomed. With any other name, only the shared steps after
	/// the branches run, and activeBodyPortion keeps its value.
	/// </summary>
	public void OnGirlBodyClicked(GameObject bodyPartClicked){

		//If click on upper body
		if (bodyPartClicked.name.Equals ("UpperTattooContainer")) {

			activeBodyPortion = 0;
			girlCharacter.transform.localPosition = girlPositions [0];
			Invoke ("SetGirlScale", 0.03f);
			bodyColliders [0].enabled = false;
			bodyColliders [1].enabled = false;
			bedSheetPanel.SetActive (false);
			tapGuides [0].SetActive (false);
			toolsGrid.SetActive (true);


			GoogleAnalytics.LogScreenView ("TattooMakingTop");
		}
		//If click on middle body
		else if (bodyPartClicked.name.Equals ("MiddleTattooContainer")) {
			
			activeBodyPortion = 1;
			girlCharacter.transform.localPosition = girlPositions [1];
			Invoke ("SetGirlScale", 0.03f);
			bodyColliders [0].enabled = false;
			bodyColliders [1].enabled = false;

			// The bed sheet follows the girl to girlPositions[1] at scale 1.
			bedSheetPanel.transform.localScale = Vector3.one;
			bedSheetPanel.transform.localPosition = girlPositions [1];

			bedSheetPanel.transform.localPosition += Vector3.one * 0.05f;
			bedSheetPanel.transform.localPosition -= Vector3.one * 0.05f;

			tapGuides [1].SetActive (false);
			toolsGrid.SetActive (true);

			GoogleAnalytics.LogScreenView ("TattooMakingMiddle");

		}

		// Shared steps: hides the done and background buttons, runs only the pattern tween,
		// disables colour selection and marks the game as painting.
		doneButton2.SetActive (false);
		buttonTweens [0].enabled = true;
		buttonTweens [1].enabled = false;
		tattooColorButton.isEnabled = false;
		backgroundsButton.SetActive (false);
		tattooAdjustGrid.SetActive (false);

		GameManager.Instance.inPaintingMode = true;
		SoundManager.Instance.PlayButtonClickSound ();
	}

	void SetGirlScale(){
		girlCharacter.transform.localScale = Vector3.one * 1.2f;
		girlCharacter.transform.localScale = Vector3.one;
	}

	/// <summary>
	/// When painting has started, the tattoo's collider, drag component and "Tattoo" child are
	/// destroyed and the reference is cleared. The painted object stays on the body, and the next
	/// pick creates a new one. Otherwise the unpainted tattoo is deleted and all category grids are
	/// closed. Both paths then return to the full-body view.
	/// </summary>
	public void OnDoneButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		GoogleAnalytics.LogScreenView ("TattooMakingScreen");

		if (paintingStarted) {
			paintingStarted = false;
			if (tattoo != null) {
							
				Destroy (tattoo.GetComponent<Collider> ());
				Destroy (tattoo.GetComponent<UIDragObject> ());
				Destroy (tattoo.transform.FindChild ("Tattoo").gameObject);

				tattoo = null;
			}

		} else {
			OnDeleteButtonClicked ();

			foreach (GameObject go in tattoosCategoryGrids) {
				go.SetActive (false);
			}


		}

		// Restores the overview: body colliders and bed sheet back on, editing panels off, done
		// and background buttons shown.
		bodyColliders [0].enabled = true;
		bodyColliders [1].enabled = true;
		bedSheetPanel.SetActive (true);
		tattooGrid.SetActive (false);
		tattooColorGrid.SetActive (false);
		toolsGrid.SetActive (false);
		tattooMachinePanel.SetActive (false);
		doneButton2.SetActive (true);
		backgroundsButton.SetActive (true);		
		GameManager.Instance.inPaintingMode = false;

		EmitShineParticles.Instance.EmitTheParticles ();

		// The girl goes back to the origin at girlScale, and the bed sheet is reset to girlScale
		// at the origin.
		girlCharacter.transform.localPosition = new Vector3 (0, 0, 0);

		girlCharacter.transform.localScale = girlScale;
		girlCharacter.transform.localScale += Vector3.right * 0.01f;
		girlCharacter.transform.localScale -= Vector3.right * 0.01f;

		bedSheetPanel.transform.localScale = girlScale;
		bedSheetPanel.transform.localScale += Vector3.right * 0.01f;
		bedSheetPanel.transform.localScale -= Vector3.right * 0.01f;

		bedSheetPanel.transform.localPosition = Vector3.zero;
	}

	/// <summary>
	/// Closes every category grid and resets the tweens, colour button and machine panel without
	/// touching the current tattoo.
	/// </summary>
	public void OnTattooPatternButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();

		foreach (GameObject go in tattoosCategoryGrids) {
			go.SetActive (false);
		}

		buttonTweens [0].enabled = false;
		buttonTweens [1].enabled = false;
		tattooColorButton.isEnabled = false;

		tattooMachinePanel.SetActive (false);
	}

	public void OnColorGridButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		buttonTweens [1].enabled = false;
		tattooAdjustGrid.SetActive (false);
	}

	public void OnTattooGridClosedClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		tattooAdjustGrid.SetActive (false);
	}

	/// <summary>
	/// Tattoo buttons are named with a 1-based number; for example, "3" reads entry 2 of the
	/// category list. A non-numeric name makes int.Parse throw. Nothing past the click sound
	/// happens while no category has been chosen.
	/// </summary>
	public void OnTattooItemClicked(GameObject tattooClicked){


		SoundManager.Instance.PlayButtonClickSound ();

		bool itemUnlocked = false;

		// Each branch stores the category list for the unlock path, reads the clicked item's lock
		// state and sets the popup caption.
		if (currentTattooCategory != null) {

			if (currentTattooCategory.Equals ("AnimalsTattoos")) {
				itemsToUnlock = GameManager.Instance.animalsTattoosList;
				itemUnlocked = GameManager.Instance.animalsTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Blackened Tattoo";
			} else if (currentTattooCategory.Equals ("GeometricalTattoos")) {
				itemsToUnlock = GameManager.Instance.geometricalTattoosList;
				itemUnlocked = GameManager.Instance.geometricalTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Geometrical Tattoo";
			} else if (currentTattooCategory.Equals ("TribalTattoos")) {
				itemsToUnlock = GameManager.Instance.tribalTattoosList;
				itemUnlocked = GameManager.Instance.tribalTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Tribal Tattoo";
			} else if (currentTattooCategory.Equals ("FloralTattoos")) {
				itemsToUnlock = GameManager.Instance.floralTattoosList;
				itemUnlocked = GameManager.Instance.floralTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Floral Tattoo";
			} else if (currentTattooCategory.Equals ("HeartsTattoos")) {
				itemsToUnlock = GameManager.Instance.heartsTattoosList;
				itemUnlocked = GameManager.Instance.heartsTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Heart Tattoo";
			} else if (currentTattooCategory.Equals ("HennaTattoos")) {
				itemsToUnlock = GameManager.Instance.hennaTattoosList;
				itemUnlocked = GameManager.Instance.hennaTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Heena Tattoo";
			} else if (currentTattooCategory.Equals ("StarsTattoos")) {
				itemsToUnlock = GameManager.Instance.starsTattoosList;
				itemUnlocked = GameManager.Instance.starsTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Stars Tattoo";
			} else if (currentTattooCategory.Equals ("CrossTattoos")) {
				itemsToUnlock = GameManager.Instance.crossTattoosList;
				itemUnlocked = GameManager.Instance.crossTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Cross Tattoo";
			} else if (currentTattooCategory.Equals ("WingsTattoos")) {
				itemsToUnlock = GameManager.Instance.wingsTattoosList;
				itemUnlocked = GameManager.Instance.wingsTattoosList [int.Parse (tattooClicked.name) - 1].isLocked == false;
				InAppPurchases.Instance.itemToUnlockText = "Wings Tattoo";
			} else {
				itemUnlocked = false;
			}

			if(itemUnlocked){
				// A previous tattoo loses its collider, drag component and "Tattoo" child. Unity
				// destroys these at the end of the frame, and the object stays in the hierarchy
				// while the reference moves to the new copy.
				if (tattoo != null) {

					Destroy (tattoo.GetComponent<Collider> ());
					Destroy (tattoo.GetComponent<UIDragObject> ());
					Destroy (tattoo.transform.FindChild ("Tattoo").gameObject);
				}

				if (activeBodyPortion == 0) {
					tattoo = null;
					tattoo = NGUITools.AddChild (tattooParentUpper, tattooPrefab);
				} else if (activeBodyPortion == 1) {
					tattoo = null;
					tattoo = NGUITools.AddChild (tattooParentMiddle, tattooPrefab);
				}

				tattoo.name = "TattooOnBody";

				tattoo.SetActive (true);

				GameManager.Instance.tattooPaint.tattooObject = null;
				// Child 0 of the new copy becomes the painter's target, and child 1 shows the
				// pattern. For example, "FloralTattoos" with "3" loads
				// "BodyTattoos/FloralTattoos/3".
				GameManager.Instance.tattooPaint.tattooObject = tattoo.transform.GetChild (0).gameObject;
				GameManager.Instance.tattooPaint.customPatterns [0] = Resources.Load<Texture2D> ("BodyTattoos/" + currentTattooCategory + "/" + tattooClicked.name);
				tattoo.transform.GetChild (1).GetComponent<UITexture> ().mainTexture = GameManager.Instance.tattooPaint.customPatterns [0];

				tattooGrid.SetActive (false);

				// isInitialized is set before InitializeEverything is called on the painter.
				GameManager.Instance.tattooPaint.isInitialized = true;
				GameManager.Instance.tattooPaint.InitializeEverything ();
				Camera.main.orthographicSize = 1;
				tattooAdjustGrid.SetActive (true);

				// Makes the new copy draggable and resizable, and shows the open-lock icon.
				OnLockCloseButtonClicked ();

				dragHint.SetActive (true);
				// The drag hint is hidden again after 3 seconds.
				Invoke ("DisableDragHint", 3);

				if (gestureShown) {
					gestureShown = false;
					handGesture.SetActive (true);
				}

				paintMachine.localPosition = machinePosition;

			} else {

				// Locked path: the item is taken from itemsToUnlock by the same 1-based name, and
				// its grid picture is shown in the popup.
				InAppPurchases.Instance.itemToUnlock = itemsToUnlock [int.Parse (tattooClicked.name) - 1];
				InAppPurchases.Instance.itemToUnlockTexture = tattooClicked.transform.FindChild ("Tattoo").GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);


			}





		}


	}

	public void DisableDragHint(){
		dragHint.SetActive (false);
	}

	/// <summary>
	/// Colour buttons are named with a 0-based index, used directly in colorList and tattooColors;
	/// for example, "0" picks the starting colour. An unlocked colour goes to the painter and the
	/// machine slot, and the colour grid is swapped for the machine panel.
	/// </summary>
	public void OnTattooColorClicked(GameObject colorIndex){

		int index = int.Parse (colorIndex.name);
		SoundManager.Instance.PlayButtonClickSound ();

		if (GameManager.Instance.colorList [index].isLocked == false) {
			GameManager.Instance.tattooPaint.paintColor = tattooColors [index];
			machineSlotColor.color = tattooColors [index];
			tattooColorGrid.SetActive (false);
			tattooMachinePanel.SetActive (true);

		}

		else{

			InAppPurchases.Instance.itemToUnlock = GameManager.Instance.colorList [index];
			InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.colorList [index].itemName;
			InAppPurchases.Instance.itemToUnlockTexture = colorIndex.GetComponent<UITexture> ().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);


		}


	}

	/// <summary>
	/// Background buttons use 1-based names; for example, "4" checks backgroundList[3] and loads
	/// "Backgrounds/4". The old texture is released and a collection forced before the new one
	/// loads.
	/// </summary>
	public void OnBackgroundClicked(GameObject bgIndex){

		SoundManager.Instance.PlayButtonClickSound ();
		itemsToUnlock = GameManager.Instance.backgroundList;
		if (GameManager.Instance.backgroundList [int.Parse (bgIndex.name) - 1].isLocked == false) {
						bgTexture.mainTexture = null;
						GC.Collect ();
						bgTexture.mainTexture = Resources.Load<Texture> ("Backgrounds/" + bgIndex.name);
						bgsGrid.SetActive (false);

		} else {
				InAppPurchases.Instance.itemToUnlock = GameManager.Instance.backgroundList [int.Parse (bgIndex.name) - 1];
				InAppPurchases.Instance.itemToUnlockText = "Background";
				InAppPurchases.Instance.itemToUnlockTexture = bgIndex.GetComponent<UITexture> ().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}

		
		
	}

	/// <summary>
	/// The painter reads machinePressed; the dot and machine sound show that it is active.
	/// </summary>
	public void OnMachinePressed(){
		if (GameManager.Instance.tattooPaint != null) {
			GameManager.Instance.tattooPaint.machinePressed = true;
			machineDot.SetActive (true);
			SoundManager.Instance.PlayMachineSound ();
		}

	}

	public void OnMachineReleased(){
		if (GameManager.Instance.tattooPaint != null) {
			GameManager.Instance.tattooPaint.machinePressed = false;
			machineDot.SetActive (false);

			SoundManager.Instance.StopInGameLoop ();
		}
	}

	/// <summary>
	/// DestroyImmediate removes the object within this call, so the reference and the painter's
	/// target are both cleared at once. OnDoneButtonClicked also uses this path.
	/// </summary>
	public void OnDeleteButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		if (tattoo != null) {

			DestroyImmediate(tattoo);
			tattoo = null;
			GameManager.Instance.tattooPaint.tattooObject = null;

			tattooAdjustGrid.SetActive (false);
		}
	}

	/// <summary>
	/// The x scale is checked before each 0.1 step, so growth stops at about 1.6; for example, 1.5
	/// becomes 1.6 and the next press does nothing.
	/// </summary>
	public void OnExpandButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		if (tattoo != null && tattooLocked == false) {
			if (tattoo.transform.localScale.x <= 1.5f) {
				tattoo.transform.localScale = tattoo.transform.localScale + Vector3.one * 0.1f;
			}
		}
	}

	/// <summary>
	/// Shrinks in 0.1 steps while x is above 0.3, so the smallest scale is about 0.3.
	/// </summary>
	public void OnShrinkButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		if (tattoo != null && tattooLocked == false) {
			if (tattoo.transform.localScale.x > 0.3f) {
				tattoo.transform.localScale = tattoo.transform.localScale - Vector3.one * 0.1f;
			}
		}
	}

	/// <summary>
	/// Each press turns the tattoo 15 degrees about z; left adds and right subtracts.
	/// </summary>
	public void OnRotateLefButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		if (tattoo != null && tattooLocked == false) {
			tattoo.transform.localEulerAngles = tattoo.transform.localEulerAngles + (Vector3.forward * 15);

		}
	}

	public void OnRotateRightButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		if (tattoo != null && tattooLocked == false) {
			tattoo.transform.localEulerAngles = tattoo.transform.localEulerAngles - (Vector3.forward * 15);
		}
	}

	/// <summary>
	/// Fixes the tattoo in place: dragging and adjusting stop, the closed-lock icon shows, colour
	/// selection opens and paintingStarted is set, so Done keeps the result.
	/// </summary>
	public void OnLockOpenButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		if (tattoo != null) {
			tattoo.GetComponent<Collider> ().enabled = false;
			tattoo.GetComponent<UIDragObject> ().enabled = false;
			tattooLocked = true;
			openLockObject.SetActive (false);
			closeLockObject.SetActive (true);

			buttonTweens [1].enabled = true;
			tattooColorButton.isEnabled = true;
			handGesture.SetActive (false);

			paintingStarted = true;
		}
	}

	/// <summary>
	/// Reverses the dragging and lock-icon changes of OnLockOpenButtonClicked, but leaves
	/// paintingStarted and the colour button as they are. It plays no sound because
	/// OnTattooItemClicked calls it after its own click sound.
	/// </summary>
	public void OnLockCloseButtonClicked(){
		if (tattoo != null) {
			tattoo.GetComponent<Collider> ().enabled = true;
			tattoo.GetComponent<UIDragObject> ().enabled = true;
			tattooLocked = false;
			openLockObject.SetActive (true);
			closeLockObject.SetActive (false);
		}
	}

	/// <summary>
	/// Shows the final screen, hides the editing controls, sends "TurnOffSurprizeBox" to active
	/// objects and sets the character buttons from characterList[2]. The ad is shown before
	/// firstSessionPlayed is set.
	/// </summary>
	public void OnDoneButton2Clicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		GoogleAnalytics.LogScreenView ("FinalScreen");
		tapGuides [0].SetActive (false);
		tapGuides [1].SetActive (false);
		toolsGrid.SetActive (false);
		EmitShineParticles.Instance.EmitTheParticles ();
		finalScreen.SetActive (true);
		doneButton2.SetActive (false);
		backgroundsButton.SetActive (false);
		NGUITools.Broadcast ("TurnOffSurprizeBox");

		if(GameManager.Instance.characterList[2].isLocked == false){
			nextCharacterButton.SetActive(true);
			unlockCharacterButton.SetActive(false);
		}
		else{
			nextCharacterButton.SetActive(false);
			unlockCharacterButton.SetActive (true);
		}

		ShowAd ();
		AdvertisementManager.Instance.firstSessionPlayed = true;
    }

    public void ShowAd()
    {
        AdvertisementManager.Instance.ShowAd(eAdsLoop.GAMEOVER);
    }

	public void OnNextCharacterButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionPanel);
	}

	/// <summary>
	/// The banner ad is hidden before returning to the main menu.
	/// </summary>
	public void OnHomeButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		AdvertisementManager.Instance.HideBannerAd ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void OnShareButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		NativeShare.Instance.ShareScreenshotWithText("Hi, Check out my Tattoo... Check out Tattoo Maker");
	}

	/// <summary>
	/// Re-runs only InitializeTattoosList, so newly unlocked tattoos lose their overlays;
	/// background, colour and category overlays are not refreshed here.
	/// </summary>
	void RewardUser(){
		InitializeTattoosList ();

	}

	/// <summary>
	/// Sets onUnlockCharacterClicked before pushing the popup; TryLaterVideoPopup clears this flag
	/// in its Start.
	/// </summary>
	public void OnUnlockCharacterClicked(){
		SoundManager.Instance.PlayButtonClickSound ();

		GameManager.Instance.onUnlockCharacterClicked = true;

		InAppPurchases.Instance.itemToUnlock = GameManager.Instance.characterList[2];
		InAppPurchases.Instance.itemToUnlockText = "Miranda";
		InAppPurchases.Instance.itemToUnlockTexture = mirandaTexture;
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
	}

	public void NavigateToSelection(){
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionPanel);
	}
}
