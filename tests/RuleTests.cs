/*
 * xUnit tests built on GameTest that drive the game through text commands given to Run ("wait",
 * "tap", "show"), reading back its logged output, with PlayerPrefs and Relaunch to check saved
 * state across launches. Each test asserts on logged lines such as the panel stack, ads, analytics
 * screens and opened URLs.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Unibill;
using Xunit;

/// <summary>
/// The rules that the jobs rest on: locks, navigation, ads, the surprise box, the daily bonus,
/// rating, placement and the purchase.
/// </summary>
public class RuleTests : GameTest
{
	[Fact]
	public void LockIsKeyedByIdAndNameAndUnlocksOneWay()
	{
		// The last argument true makes a locked item; its lock is saved in PlayerPrefs under the
		// key id, underscore, name, as "5_Thing" shows.
		BaseItem item = new BaseItem("5", "Thing", BaseItem.CurrencyType.Default, 0f, true);
		Assert.True(item.isLocked);
		item.isLocked = false;
		Assert.Equal("False", PlayerPrefs.GetString("5_Thing"));
		// Relocking is expected not to stick: a fresh item with the same id and name still reads
		// unlocked, while id "6" is a separate key.
		item.isLocked = true;
		Assert.False(new BaseItem("5", "Thing", BaseItem.CurrencyType.Default, 0f, true).isLocked);
		Assert.True(new BaseItem("6", "Thing", BaseItem.CurrencyType.Default, 0f, true).isLocked);
		// Built unlocked with empty id and name, the item writes "False" under the key "_" at
		// construction.
		new BaseItem("", "", BaseItem.CurrencyType.Default, 0f, false);
		Assert.Equal("False", PlayerPrefs.GetString("_"));
	}

	[Fact]
	public void ScreensReplacePopupsStackAndPopsRecreateTheScreen()
	{
		GameNavigationController nav = GameNavigationController.Instance;
		// A popup stacks on the screen below it, giving MainMenu > Store > RateUs.
		nav.PushPanel(GameNavigationController.GameState.Store);
		nav.PushPanel(GameNavigationController.GameState.RateUs);
		Assert.Contains("[panels: MainMenu > Store > RateUs]", Run("wait 0.1"));
		nav.PopMenuToState(GameNavigationController.GameState.MainMenu);
		Assert.Contains("[panels: MainMenu]", Run("wait 0.1"));
		nav.PushPanel(GameNavigationController.GameState.SelectionPanel);
		// A screen replaces the whole stack, so only TattooMakerPanel remains.
		nav.PushPanel(GameNavigationController.GameState.TattooMakerPanel);
		Assert.Contains("[panels: TattooMakerPanel]", Run("wait 0.1"));
		// Popping rebuilds the previous screen, which logs its analytics screen again.
		nav.PopMenu();
		Assert.Contains("analytics: screen SelectionScreen", Run("wait 0.1"));
		nav.PopMenu();
		string popped = Run("wait 0.1");
		Assert.Contains("analytics: screen MainMenu", popped);
		Assert.Contains("[panels: MainMenu]", popped);
	}

	[Fact]
	public void InterstitialsWaitForTheFirstSessionAndStopWhenAdsFree()
	{
		AdvertisementManager ads = AdvertisementManager.Instance;
		// Before the first session has been played, Play shows no interstitial.
		Assert.DoesNotContain("ad: interstitial", Run("tap OnPlayButtonClicked"));
		ads.firstSessionPlayed = true;
		// Return to the main menu so Play can be tapped a second time.
		GameNavigationController.Instance.PopMenu();
		Assert.Contains("ad: interstitial (Main Menu)", Run("tap OnPlayButtonClicked"));
		ads.SetAdsFreeModeEnabled();
		Relaunch();
		// Set again on the relaunched instance, so only the saved ads-free mode can account for
		// the missing interstitial and banner.
		AdvertisementManager.Instance.firstSessionPlayed = true;
		string adsFree = Run("tap OnPlayButtonClicked");
		Assert.DoesNotContain("ad: interstitial", adsFree);
		Assert.DoesNotContain("ad: banner shown", adsFree);
	}

	[Fact]
	public void SurpriseBoxOffersTheFirstLockedItemInOrder()
	{
		// With character 3 and category 0 unlocked, the box is expected to offer "Stars Category"
		// and leave SBOX_ITEMS at 2.
		Game.characterList[3].isLocked = false;
		Game.tattooCategoriesList[0].isLocked = false;
		OpenTattooScreen();
		Run("wait 25", "tap OnSurprizeBoxClicked");
		Assert.Contains("UILabel \"Stars Category\"", Run("show Name"));
		Assert.Equal(2, PlayerPrefs.GetInt("SBOX_ITEMS"));
	}

	[Fact]
	public void DeclinedSurpriseBoxDoesNotAdvanceOnAnotherReward()
	{
		OpenTattooScreen();
		Run("wait 25", "tap OnSurprizeBoxClicked", "tap OnCloseButtonClicked");
		// A rewarded unlock of background 9 (list index 8) after declining the box must leave
		// SBOX_ITEMS at 0 and the box active.
		Run("tap OnBackgroundClicked BackgroundsGrid/9", "tap OnWatchButtonClicked");
		Assert.False(Game.backgroundList[8].isLocked);
		Assert.Equal(0, PlayerPrefs.GetInt("SBOX_ITEMS"));
		Assert.Contains("SurprizeBox: active", Run("show SurprizeBox"));
	}

	[Fact]
	public void DailyBonusWaitsForItsHours()
	{
		// Twenty-three hours since the last launch is too soon for the bonus, so the item stays
		// locked and no congratulations appear.
		PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-23).ToString());
		string relaunched = Relaunch();
		Assert.DoesNotContain("notification 2221", relaunched);
		Assert.True(Game.tribalTattoosList[6].isLocked);
		Assert.DoesNotContain("Congratulations", Run("wait 3"));
	}

	[Fact]
	public void LastDailyBonusUnlocksEveryBonusItem()
	{
		BaseItem[] items = { Game.tribalTattoosList[6], Game.animalsTattoosList[9], Game.floralTattoosList[11], Game.geometricalTattoosList[7], Game.heartsTattoosList[7], Game.heartsTattoosList[11] };
		// Five of the six bonus items are already unlocked, so after 73 hours the sixth is
		// expected to unlock and DailyBonusIndex to reach 6.
		foreach (BaseItem item in items.Take(5))
			item.isLocked = false;
		PlayerPrefs.SetString("GameLastOpened", DateTime.Now.AddHours(-73).ToString());
		Relaunch();
		Assert.Equal(6, PlayerPrefs.GetInt("DailyBonusIndex"));
		Assert.False(Game.heartsTattoosList[11].isLocked);
	}

	[Fact]
	public void RatingOfThreeOpensTheStoreAndNoStarsMeansOne()
	{
		// Rating with no star chosen counts as one star and opens mail; three stars opens the
		// store page.
		Assert.Contains("open URL: mailto:", Run("tap OnFeedbackButtonClicked", "tap btnRate"));
		Assert.Contains("open URL: market://details?id=com.example.android.tattoogames", Run("tap OnFeedbackButtonClicked", "tap btnStarClicked Stars/3", "tap btnRate"));
	}

	[Fact]
	public void PlacementGrowsAndShrinksWithinBoundsOnlyWhileUnlocked()
	{
		PlaceDesign();
		// Ten expands should stop near 1.6 and twenty shrinks near 0.3; once locked, expand and
		// rotate leave scale and angle unchanged.
		for (int i = 0; i < 10; i++)
			Run("tap OnExpandButtonClicked");
		Transform tattoo = Game.tattooPaint.tattooObject.transform.parent;
		Assert.InRange(tattoo.localScale.x, 1.5f, 1.61f);
		for (int i = 0; i < 20; i++)
			Run("tap OnShrinkButtonClicked");
		Assert.InRange(tattoo.localScale.x, 0.2f, 0.31f);
		Run("tap OnLockOpenButtonClicked", "tap OnExpandButtonClicked", "tap OnRotateLefButtonClicked");
		Assert.InRange(tattoo.localScale.x, 0.2f, 0.31f);
		Assert.Equal(0f, tattoo.localEulerAngles.z);
	}

	[Fact]
	public void CompletedPurchaseUnlocksEverythingAndTurnsAdsOff()
	{
		// The billing stand-in never pays: the store's answer is given here, in test code.
		PurchaseEvent paid = new PurchaseEvent { PurchasedItem = Unibiller.GetPurchasableItemById(InAppPurchases.SKU_PURCHASE_EVERYTHING) };
		// The private completion handler is called by reflection on the singleton, as if the store
		// had confirmed the purchase.
		typeof(InAppPurchases).GetMethod("OnPurchaseComplete", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(InAppPurchases.Instance, new object[] { paid });
		Assert.Contains("[panels: MainMenu > StoreCongratsPopup]", Run("wait 0.1"));
		Assert.Contains("ad: banner hidden", Output);
		Assert.True(InAppPurchases.Instance.EverythingUnlocked);
		Assert.DoesNotContain(Game.characterList.Concat(Game.colorList).Concat(Game.tattooCategoriesList).Concat(Game.wingsTattoosList), item => item.isLocked);
		// After six seconds the congratulations popup has closed, the buy button is greyed, and
		// Play shows no banner.
		Assert.Contains("[panels: MainMenu]", Run("wait 6"));
		Assert.Contains("UIButton disabled\n  UITexture Buy Button Greyed", Run("tap OnStoreButtonClicked", "show BuyButton"));
		Assert.DoesNotContain("ad: banner shown", Run("tap OnCloseButtonClicked", "tap OnPlayButtonClicked"));
	}
}
