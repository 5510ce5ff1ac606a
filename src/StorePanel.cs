/*
 * Store panel that, on start, greys out and disables the watch-video button of each unlocked
 * tattoo category and of character 3, and the buy-all button once everything is unlocked. Each
 * unlock handler first closes the store. Only if the target is still locked does it store the
 * target's label, texture and item in InAppPurchases and request an incentivized ad. This panel
 * never changes isLocked itself.
 */
using UnityEngine;
using System.Collections.Generic;

public class StorePanel : BasePanel
{
    /// <summary>
    /// Indexes 0 to 3 match the four categories and index 4 matches character 3.
    /// </summary>
    public Texture[] itemsTextures;
    /// <summary>
    /// Indexed like tattooCategoriesList for categories, with slot 4 used for character 3.
    /// </summary>
    public UITexture[] watchVideoButtons;
    List<BaseItem> categoriesList;
    public UIButton buyButton;
    public Texture watchButtonGreyed;
    public Texture buyButtonGreyed;
	// Use this for initialization
	void Start ()
	{
        GoogleAnalytics.LogScreenView("StoreScreen");
        // This is the same list object as GameManager's, not a copy.
        categoriesList = GameManager.Instance.tattooCategoriesList;
        for (int i = 0; i < categoriesList.Count; i++)
        {
            if (!categoriesList[i].isLocked)
            {
                watchVideoButtons[i].mainTexture = watchButtonGreyed;
                watchVideoButtons[i].transform.GetComponent<UIButton>().isEnabled = false;
            }
        }
        if (!GameManager.Instance.characterList[3].isLocked)
        {
            watchVideoButtons[4].mainTexture = watchButtonGreyed;
            watchVideoButtons[4].transform.GetComponent<UIButton>().isEnabled = false;
        }
        // EverythingUnlocked and the lock states are read only here, so buttons are not refreshed
        // while the panel stays open.
        if (InAppPurchases.Instance.EverythingUnlocked)
        {

            buyButton.isEnabled = false;
            buyButton.transform.GetComponent<UITexture>().mainTexture = buyButtonGreyed;
        }
	}
    public void OnHeenaCategoryClicked()
	{
        SoundManager.Instance.PlayButtonClickSound();
        // The store is popped before the check, so clicking an already unlocked category just
        // closes the store.
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[0].isLocked)
        {
            InAppPurchases.Instance.itemToUnlockText = "Henna Category";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[0];
            InAppPurchases.Instance.itemToUnlock = categoriesList[0];

            // The item, label and texture are set before ShowAd so they are in place when the ad
            // call runs.
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
	}

    public void OnStarsCategoryClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[1].isLocked)
        {
            InAppPurchases.Instance.itemToUnlockText = "Stars Category";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[1];
            InAppPurchases.Instance.itemToUnlock = categoriesList[1];

            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnWingsCategoryClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[2].isLocked)
        {
            InAppPurchases.Instance.itemToUnlockText = "Wings Category";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[2];
            InAppPurchases.Instance.itemToUnlock = categoriesList[2];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnCrossCategoryClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        if (categoriesList[3].isLocked)
        {
            InAppPurchases.Instance.itemToUnlockText = "Cross Category";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[3];
            InAppPurchases.Instance.itemToUnlock = categoriesList[3];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

    public void OnEricaClicked()
    {
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
        // Character 3 follows the same pattern, using a characterList entry and texture slot 4.
        if (GameManager.Instance.characterList[3].isLocked)
        {
            InAppPurchases.Instance.itemToUnlockText = "Erica";
            InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[4];
            InAppPurchases.Instance.itemToUnlock = GameManager.Instance.characterList[3];
            AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
        }
    }

	public void OnUnlockEverythingClicked()
	{
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
		InAppPurchases.Instance.purchaseEverything();
	}

	public void OnCloseButtonClicked()
	{
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
	}
	
    
	public void OnRestoreButtonClicked()
	{
        SoundManager.Instance.PlayButtonClickSound();
        // Unlike the other buttons, restore does not pop the panel, so the store stays open.
        InAppPurchases.Instance.restorePurchases();
	}
	
}
