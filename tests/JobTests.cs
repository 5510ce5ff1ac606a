/*
 * Plays the game end to end through the host, one behaviour per fact, each starting from the fresh
 * launch that the GameTest constructor gives: PlayerPrefs empty and CHARTBOOST_NO_FILL cleared.
 * Each test sends tap, show, drag and wait commands and checks the printed scene, panel stack, ad,
 * store and notification lines, or reads GameManager and PlayerPrefs state directly. A Run result
 * holds only what its own commands printed, so an assert never sees text from earlier steps; only
 * the first test reads the whole Output. Some tests set a lock flag on Game's lists directly, to
 * reach a case without playing through its unlock.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each job of the game, played through the host's scene and commands.
/// </summary>
public class JobTests : GameTest
{
	[Fact]
	public void StartLoadsCataloguesSchedulesReminderShowsMenuAndReadiesStore()
	{
		// These checks read the launch output as a whole. 28800 s is 8 × 3600, so the reminder is
		// due eight hours ahead; MainMenu must be the last thing printed.
		Assert.Equal(25, Game.animalsTattoosList.Count);
		Assert.Equal(4, Game.characterList.Count);
		Assert.Contains("notification 2252 in 28800 s: Tattoo Maker", Output);
		Assert.Contains("Unibill Init SUCCESS", Output);
		Assert.Contains("Unibill OnTransactionsRestored SUCCESS", Output);
		Assert.Equal(0, PlayerPrefs.GetInt("DailyBonusIndex", -1));
		Assert.EndsWith("[panels: MainMenu]\n", Output);

		// A scene that brings its own GameManager: the persistent one stays the Instance.
		GameManager kept = Game;
		GameObject copy = new GameObject("GameManager");
		copy.tag = "GameManager";
		copy.AddComponent<GameManager>();
		Assert.Same(kept, Game);
	}

	[Fact]
	public void MainMenuButtons()
	{
		// Each SoundButtonCallBack tap toggles the sound: the first mutes AudioListener.volume to
		// 0 and shows MusicOff, the second sets it back to 1 and shows MusicOn.
		Assert.Contains("MusicOff: active", Run("tap SoundButtonCallBack", "show MusicOff"));
		Assert.Equal(0f, AudioListener.volume);
		Assert.Contains("MusicOn: active", Run("tap SoundButtonCallBack", "show MusicOn"));
		Assert.Equal(1f, AudioListener.volume);
		Assert.Contains("ad: more apps page", Run("tap OnMoreGamesButtonClicked"));
		Assert.Contains("[panels: MainMenu > DailyBonusPopup]", Run("tap OnDailyBonusClicked"));
		Assert.Contains("[panels: MainMenu]", Run("tap OnCloseButtonClicked"));
		// btnNotNow leaves the RateUs panel on the stack, so it still shows after the tap.
		Assert.Contains("[panels: MainMenu > RateUs]", Run("tap OnFeedbackButtonClicked", "tap btnNotNow"));
		Assert.Contains("[panels: MainMenu > PrivacyPolicy]", Run("tap OnPrivacyButtonClicked"));
		Assert.Contains("[panels: MainMenu]", Run("tap OnOkButtonClicked"));
		Assert.Contains("open URL: market://details?id=com.example.android.xmas.tattoo", Run("tap GirlIconClicked"));
		Assert.Contains("[panels: MainMenu > Store]", Run("tap OnStoreButtonClicked"));
		Assert.Contains("[panels: SelectionPanel]", Run("tap OnCloseButtonClicked", "tap OnPlayButtonClicked"));
	}

	[Fact]
	public void RateUsWithTwoStarsDraftsAnEmail()
	{
		Run("tap OnFeedbackButtonClicked");
		// After tapping the second star, star 2 reads full and star 3 reads empty. A rating that
		// low sends the player to a feedback email, not the store.
		string stars = Run("tap btnStarClicked Stars/2", "show Stars/2", "show Stars/3");
		Assert.Contains("Full Star", stars);
		Assert.Contains("Empty Star", stars);
		string rated = Run("tap btnRate");
		Assert.Contains("open URL: mailto:feedback@example.com?subject=Deficiencies%20in%20Tattoo%20Maker", rated);
		Assert.Contains("[panels: MainMenu]", rated);
	}

	[Fact]
	public void SelectionShowsLocksAndOpensTheTattooScreenOrTheVideoOffer()
	{
		// At a fresh start girl 1 is unlocked and girl 2 is locked (Lock child inactive and
		// active); Girls has a fourth child, at index 3, that is inactive.
		string shown = Run("tap OnPlayButtonClicked", "show Girls", "show Girls/1", "show Girls/2");
		Assert.Contains("ad: banner shown", shown);
		Assert.Contains("child 3 (inactive)", shown);
		Assert.Contains("1: active, position (0, 0, 0), scale (1, 1, 1), rotation (0, 0, 0)\n  UITexture Girl 1 32x32, 100x100, color RGBA(1, 1, 1, 1)\n  child Lock (inactive)", shown);
		Assert.Contains("2: active, position (0, 0, 0), scale (1, 1, 1), rotation (0, 0, 0)\n  UITexture Girl 2 32x32, 100x100, color RGBA(1, 1, 1, 1)\n  child Lock (active)", shown);
		// Tapping the locked girl opens the video offer named after her; tapping the unlocked one
		// opens her clipped figure on the tattoo screen.
		Assert.Contains("[panels: SelectionPanel > WatchVideoPopUp]", Run("tap OnCharacterClicked 2"));
		Assert.Contains("UILabel \"Miranda\"", Run("show Name"));
		Run("tap OnCloseButtonClicked");
		Assert.Contains("UIPanel clip Girl-1", Run("tap OnCharacterClicked 1", "show Girl"));
	}

	[Fact]
	public void TattooScreenOpensWithTheSavedLocks()
	{
		// The asserts pin the first locked index of each grid on a fresh save: animals 10, colours
		// 9, backgrounds 7 (index 7 is also locked), the StarsTattoos category, and the
		// next-character button, which stays off while the next girl is locked.
		OpenTattooScreen();
		Assert.Contains("child Lock (inactive)", Run("show AnimalsTattoos/9"));
		Assert.Contains("child Lock (active)", Run("show AnimalsTattoos/10"));
		Assert.Contains("child Lock (inactive)", Run("show ColorGrid/8"));
		Assert.Contains("child Lock (active)", Run("show ColorGrid/9"));
		Assert.Contains("child Lock (active)", Run("show BackgroundsGrid/7"));
		Assert.Contains("UITexture Locked Category", Run("show Categories/StarsTattoos"));
		string final = Run("show FinalScreen");
		Assert.Contains("child NextCharacterButton (inactive)", final);
		Assert.Contains("child UnlockCharacterButton (active)", final);
	}

	[Fact]
	public void BodyPartZoomsInAndStartsPainting()
	{
		OpenTattooScreen();
		// Choosing a body part moves Girl to (0, 100, 0), enters painting mode, shows the tools
		// and turns off the other container's collider so it can't be tapped meanwhile.
		Assert.Contains("Girl: active, position (0, 100, 0), scale (1, 1, 1)", Run("tap OnGirlBodyClicked MiddleTattooContainer", "show Girl"));
		Assert.True(Game.inPaintingMode);
		Assert.Contains("Tools: active", Run("show Tools"));
		Assert.Contains("BoxCollider disabled", Run("show UpperTattooContainer"));
	}

	[Fact]
	public void LockedCategoryOffersAVideoAndUnlockedOneSwitchesGrids()
	{
		OpenTattooScreen();
		Assert.Contains("[panels: TattooMakerPanel > WatchVideoPopUp]", Run("tap OnCategoryClicked StarsTattoos TattooGrid/StarsTattoos Categories"));
		Run("tap OnCloseButtonClicked");
		// The flag is set directly so the same tap goes down the unlocked path, which shows that
		// category's grid and hides the category list.
		Game.tattooCategoriesList[1].isLocked = false;
		string switched = Run("tap OnCategoryClicked StarsTattoos TattooGrid/StarsTattoos Categories", "show TattooGrid/StarsTattoos", "show Categories");
		Assert.Contains("StarsTattoos: active", switched);
		Assert.Contains("Categories: inactive", switched);
	}

	[Fact]
	public void DesignIsPlacedOnlyWhenUnlockedAndCategoryChosen()
	{
		OpenTattooScreen();
		// With no category set, tapping an item places nothing; only after
		// SetCurrentTattooCategory does design 2 appear as TattooOnBody under the chosen
		// container.
		Run("tap OnGirlBodyClicked UpperTattooContainer", "tap OnTattooItemClicked FloralTattoos/2");
		Assert.Contains("no such object", Run("show TattooOnBody"));
		string placed = Run("tap SetCurrentTattooCategory FloralTattoos", "tap OnTattooItemClicked FloralTattoos/2", "show UpperTattooContainer", "show TattooOnBody/Tattoo");
		Assert.Contains("child TattooOnBody (active)", placed);
		Assert.Contains("UITexture 2 32x32", placed);
		// Item 7 of the floral grid is locked, so the tap opens the video offer labelled with the
		// category's item name.
		Assert.Contains("[panels: TattooMakerPanel > WatchVideoPopUp]", Run("tap OnTattooItemClicked FloralTattoos/7"));
		Assert.Contains("UILabel \"Floral Tattoo\"", Run("show Name"));
	}

	[Fact]
	public void PlacementRotatesDeletesAndLocks()
	{
		PlaceDesign();
		// Each rotate tap turns the design by 15 degrees around z, left and right in opposite
		// directions, so one of each returns it to 0.
		Assert.Contains("rotation (0, 0, 15)", Run("tap OnRotateLefButtonClicked", "show TattooOnBody"));
		Assert.Contains("rotation (0, 0, 0)", Run("tap OnRotateRightButtonClicked", "show TattooOnBody"));
		// After OnLockOpenButtonClicked the design refuses drags and the colour button is enabled;
		// OnLockCloseButtonClicked makes it draggable again, and a drag of 5, 5 from the origin
		// puts it at (5, 5, 0).
		Assert.Contains("that can't be dragged now", Run("tap OnLockOpenButtonClicked", "drag TattooOnBody 5 5"));
		Assert.Contains("UIButton enabled", Run("show ColorButton"));
		Assert.Contains("TattooOnBody: active, position (5, 5, 0)", Run("tap OnLockCloseButtonClicked", "drag TattooOnBody 5 5", "show TattooOnBody"));
		Assert.Contains("no such object", Run("tap OnDeleteButtonClicked", "show TattooOnBody"));
	}

	[Fact]
	public void InkSetsTheMachineColourOrOffersAVideo()
	{
		PlaceDesign();
		Run("tap OnLockOpenButtonClicked", "tap OnTattooColorClicked ColorGrid/5");
		// Colour 5 is orange (1, 0.5, 0), and it must reach both the paint colour of the
		// TattooPaint behaviour and the machine's slot; colour 20 is still locked.
		Assert.Equal(new Color(1, 0.5f, 0).ToString(), Game.tattooPaint.paintColor.ToString());
		Assert.Contains("color RGBA(1, 0.5, 0, 1)", Run("show MachineSlot"));
		Assert.Contains("MachinePanel: active", Run("show MachinePanel"));
		Assert.Contains("[panels: TattooMakerPanel > WatchVideoPopUp]", Run("tap OnTattooColorClicked ColorGrid/20"));
	}

	[Fact]
	public void MachinePaintsWhileHeldAndMoved()
	{
		PlaceDesign();
		Run("tap OnLockOpenButtonClicked", "tap OnTattooColorClicked ColorGrid/1");
		Assert.Contains("AudioSource playing", Run("tap OnMachinePressed", "show MachineLoop"));
		// 29 is the disc that the TattooPaint brush loop fills at radius 3: pixels with dx² + dy²
		// ≤ 9 number 7 in the centre column, 5 in each column at dx ±1 and ±2, and 1 at dx ±3,
		// which makes 7 + 10 + 10 + 2.
		Assert.Contains("painted 29 px", Run("show Canvas"));
		// Moving the pressed machine paints a second disc that doesn't fully overlap the first, so
		// the count changes and is no longer 29.
		string moved = Run("drag PaintMachine 4 -100", "show Canvas");
		Assert.DoesNotContain("painted 29 px", moved);
		Assert.NotEmpty(Painted(moved));
		Assert.Contains("AudioSource stopped", Run("tap OnMachineReleased", "show MachineLoop"));
		// Once released, TattooPaint's Update returns before painting, so a further drag leaves
		// the painted count unchanged.
		Assert.Equal(Painted(moved), Painted(Run("drag PaintMachine 10 -100", "show Canvas")));
	}

	static string Painted(string shown)
	{
		return System.Text.RegularExpressions.Regex.Match(shown, "painted \\d+ px").Value;
	}

	[Fact]
	public void DoneKeepsAPaintedTattooAndDiscardsAnUnlockedOne()
	{
		PlaceDesign();
		// Done on a design that can't be moved keeps it: TattooOnBody loses its collider and its
		// Tattoo child, keeps only the Canvas, and painting mode ends.
		Run("tap OnLockOpenButtonClicked", "tap OnDoneButtonClicked");
		string kept = Run("show TattooOnBody");
		Assert.DoesNotContain("BoxCollider", kept);
		Assert.DoesNotContain("child Tattoo ", kept);
		Assert.Contains("child Canvas", kept);
		Assert.False(Game.inPaintingMode);
		// The second design is never locked in place, so Done discards it; splitting on the child
		// text gives one more piece than there are matches, so one match means only the first
		// design remains.
		Run("tap OnGirlBodyClicked UpperTattooContainer", "tap OnTattooItemClicked FloralTattoos/3", "tap OnTattooPatternButtonClicked", "tap OnColorGridButtonClicked", "tap OnTattooGridClosedClicked");
		Assert.Contains("AdjustGrid: inactive", Run("show AdjustGrid"));
		Assert.Equal(1, Run("tap OnDoneButtonClicked", "show UpperTattooContainer").Split("child TattooOnBody").Length - 1);
	}

	[Fact]
	public void BackgroundLoadsOrOffersAVideo()
	{
		OpenTattooScreen();
		// Background 3 loads into Background and closes the grid; background 8 is locked.
		Assert.Contains("UITexture 3 32x32", Run("tap OnBackgroundClicked BackgroundsGrid/3", "show Background"));
		Assert.Contains("BackgroundsGrid: inactive", Run("show BackgroundsGrid"));
		Assert.Contains("[panels: TattooMakerPanel > WatchVideoPopUp]", Run("tap OnBackgroundClicked BackgroundsGrid/8"));
	}

	[Fact]
	public void FinishShowsTheFinalScreenAndMarksTheFirstSession()
	{
		OpenTattooScreen();
		// The first finish shows the final screen with the unlock button, emits shine, hides the
		// surprise box and skips the interstitial, but marks the first session as played, so the
		// second finish does show the interstitial.
		Assert.Contains("SurprizeBox: active", Run("wait 25", "show SurprizeBox"));
		string finished = Run("tap OnDoneButton2Clicked", "show FinalScreen", "show ShineParticles", "show SurprizeBox");
		Assert.Contains("FinalScreen: active", finished);
		Assert.Contains("child UnlockCharacterButton (active)", finished);
		Assert.Contains("ParticleEmitter emitting", finished);
		Assert.DoesNotContain("ad: interstitial", finished);
		Assert.Contains("SurprizeBox: inactive", finished);
		Assert.True(AdvertisementManager.Instance.firstSessionPlayed);
		Assert.Contains("ad: interstitial (Game Over)", Run("tap OnDoneButton2Clicked"));
	}

	[Fact]
	public void NextCharacterHomeAndShare()
	{
		OpenTattooScreen();
		// The share text and the screenshot line come from the final screen; next character goes
		// back to selection, and home hides the banner shown there.
		Assert.Contains("share: screenshot with \"Hi, Check out my Tattoo... Check out Tattoo Maker\"", Run("tap OnDoneButton2Clicked", "tap OnShareButtonClicked"));
		Assert.Contains("[panels: SelectionPanel]", Run("tap OnNextCharacterButtonClicked"));
		string home = Run("tap OnCharacterClicked 1", "tap OnHomeButtonClicked");
		Assert.Contains("ad: banner hidden", home);
		Assert.Contains("[panels: MainMenu]", home);
	}

	[Fact]
	public void UnlockingMirandaReturnsToTheSelectionWithStarBursts()
	{
		OpenTattooScreen();
		// Unlocking from the final screen offers the next locked girl; watching unlocks her and
		// bursts stars over the selection.
		Run("tap OnDoneButton2Clicked", "tap OnUnlockCharacterClicked");
		Assert.Contains("UILabel \"Miranda\"", Run("show Name"));
		string rewarded = Run("tap OnWatchButtonClicked", "show StarBurst", "show Girls/2");
		Assert.Contains("[panels: SelectionPanel > Congratulations]", rewarded);
		Assert.Contains("StarBurst: active", rewarded);
		Assert.Contains("child Lock (inactive)", rewarded);
		// The wait lets the congratulations popup clear before she is chosen; finishing with her
		// then shows the next-character button, because the girl after her is no longer locked.
		Assert.Contains("child NextCharacterButton (active)", Run("wait 6", "tap OnCharacterClicked 2", "tap OnDoneButton2Clicked", "show FinalScreen"));
	}

	[Fact]
	public void WatchedVideoUnlocksSavesAndCongratulates()
	{
		OpenTattooScreen();
		Run("tap OnBackgroundClicked BackgroundsGrid/8");
		// Watching unlocks background 8, shows its name and image, and saves its lock as the
		// string "False" under "8_Background".
		string watched = Run("tap OnWatchButtonClicked", "show Name", "show Image", "show BackgroundsGrid/8");
		Assert.Contains("ad: rewarded video", watched);
		Assert.Contains("UILabel \"Background\"", watched);
		Assert.Contains("UITexture Background 8 32x32", watched);
		Assert.Contains("child Lock (inactive)", watched);
		Assert.Equal("False", PlayerPrefs.GetString("8_Background"));
		// Timeline after the watch: at 5 s the popup is fully opaque, at 5.9 s it has faded to
		// alpha 0, and by 6 s it has left the panel stack.
		Assert.Contains("TweenAlpha alpha 1", Run("wait 5", "show Congratulations"));
		Assert.Contains("TweenAlpha alpha 0", Run("wait 0.9", "show Congratulations"));
		Assert.Contains("[panels: TattooMakerPanel]", Run("wait 0.1"));
	}

	[Fact]
	public void WithoutAVideoTheTryLaterPopupOffersEverything()
	{
		// The base constructor clears this variable, so having no video applies to this test only.
		Environment.SetEnvironmentVariable("CHARTBOOST_NO_FILL", "1");
		Run("tap OnPlayButtonClicked", "tap OnCharacterClicked 2");
		Assert.Contains("[panels: SelectionPanel > TryLaterVideoPopup]", Run("tap OnWatchButtonClicked"));
		Assert.Contains("[panels: SelectionPanel]", Run("tap OnOKButtonClicked"));
		Run("tap OnCharacterClicked 2", "tap OnWatchButtonClicked");
		// Unlocking everything fails to purchase, so girl 2 stays locked.
		Assert.Contains("Unibill OnPurchaseFailed : iap_all_g18", Run("tap OnUnlockEverythingClicked"));
		Assert.True(Game.characterList[2].isLocked);
	}

	[Fact]
	public void StoreGreysUnlockedItemsAndRunsVideos()
	{
		// The flag is set before the store opens; the first Contains matches the greyed button of
		// that unlocked item and the second the live one.
		Game.tattooCategoriesList[2].isLocked = false;
		string store = Run("tap OnStoreButtonClicked", "show WingsButton", "show StarsButton");
		Assert.Contains("UIButton disabled\n  UITexture Watch Video Button Greyed", store);
		Assert.Contains("UIButton enabled\n  UITexture Watch Video Button 32x32", store);
		Assert.Contains("store: no purchases to restore", Run("tap OnRestoreButtonClicked"));
		Assert.Contains("ad: rewarded video", Run("tap OnEricaClicked"));
		// Erica's rewarded video unlocks character 3 at once.
		Assert.False(Game.characterList[3].isLocked);
		Assert.Contains("store: purchase of iap_all_g18 not paid", Run("wait 6", "tap OnStoreButtonClicked", "tap OnUnlockEverythingClicked"));
		Assert.Contains("[panels: MainMenu]", Run("tap OnStoreButtonClicked", "tap OnCloseButtonClicked"));
	}

	[Fact]
	public void DailyBonusUnlocksTheNextItemAfterItsHours()
	{
		Assert.True(Game.tribalTattoosList[6].isLocked);
		// A last launch 25 hours ago is more than the 24 hours (86400 s) of a bonus step, so the
		// relaunch unlocks the next tribal tattoo, schedules the next reminder and leaves animal 9
		// locked.
		PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-25).ToString());
		string relaunched = Relaunch();
		Assert.Contains("notification 2221 in 86400 s: Congratulations: You have just unlocked Animal Tattoo", relaunched);
		Assert.False(Game.tribalTattoosList[6].isLocked);
		Assert.True(Game.animalsTattoosList[9].isLocked);
		// The congratulations popup for the bonus appears only after about two seconds.
		string popup = Run("wait 2.1", "show Name");
		Assert.Contains("UILabel \"Tribal Tattoo\"", popup);
		Assert.Contains("[panels: MainMenu > Congratulations]", popup);
	}

	[Fact]
	public void SurpriseBoxComesGoesAndOffersTheNextLockedItem()
	{
		OpenTattooScreen();
		// Cumulative times on the tattoo screen: hidden at 24.8 s, shown at 25 s, still shown at
		// 40.5 s, gone at 41 s, so it stays between 15.5 and 16 s.
		Assert.Contains("SurprizeBox: inactive", Run("wait 24.8", "show SurprizeBox"));
		Assert.Contains("SurprizeBox: active", Run("wait 0.2", "show SurprizeBox"));
		Assert.Contains("SurprizeBox: active", Run("wait 15.5", "show SurprizeBox"));
		Assert.Contains("SurprizeBox: inactive", Run("wait 0.5", "show SurprizeBox"));
		Run("tap OnHomeButtonClicked");
		OpenTattooScreen();
		// The box offers the next locked item, Erica; watching unlocks her and raises SBOX_ITEMS
		// to 1.
		Run("wait 25", "tap OnSurprizeBoxClicked");
		Assert.Contains("UILabel \"Erica\"", Run("show Name"));
		Run("tap OnWatchButtonClicked");
		Assert.False(Game.characterList[3].isLocked);
		Assert.Equal(1, PlayerPrefs.GetInt("SBOX_ITEMS"));
	}

	[Fact]
	public void PauseFreezesGameTime()
	{
		OpenTattooScreen();
		// With timeScale 0, Engine.Frame adds 0.1 × 0 to the clock, so no Invoke falls due and 30
		// s of waiting never brings the box; after unpausing, 25 s does.
		Run("tap PauseGame", "wait 30");
		Assert.Equal(0f, Time.timeScale);
		Assert.Contains("SurprizeBox: inactive", Run("show SurprizeBox"));
		Run("tap UnPauseGame", "wait 25");
		Assert.Equal(1f, Time.timeScale);
		Assert.Contains("SurprizeBox: active", Run("show SurprizeBox"));
	}

	[Fact]
	public void ShineForTwoSecondsAndRenderQueues()
	{
		// The canvas takes the 32×32 size of the pattern; the shine plays with sound on a renderer
		// in queue 3100 and is idle and silent 2 s later.
		PlaceDesign();
		Assert.Contains("UITexture Canvas 32x32", Run("show Canvas"));
		string shine = Run("tap OnDoneButton2Clicked", "show ShineParticles");
		Assert.Contains("ParticleEmitter emitting\n  AudioSource playing", shine);
		Assert.Contains("Renderer material Shine (Instance) queue 3100", shine);
		Assert.Contains("ParticleEmitter idle\n  AudioSource stopped", Run("wait 2", "show ShineParticles"));
	}
}
