/*
 * Character selection panel that logs the screen, shows banner and interstitial ads, and removes
 * lock overlays from unlocked characters. Clicking an unlocked character opens the tattoo maker.
 * Clicking a locked one stores the item, its name and its texture in InAppPurchases and opens the
 * watch-video popup.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{
    public GameObject[] girls;
    public GameObject starBurst;
    public GameObject starBurst2;
	void Start ()
	{
        GoogleAnalytics.LogScreenView("SelectionScreen");
        InitializeCharacterList();
        AdvertisementManager.Instance.ShowBannerAd();
        ShowAd();
	}

    private void ShowAd()
    {
        AdvertisementManager.Instance.ShowAd(eAdsLoop.MAINMENU);
    }
    
    public void InitializeCharacterList()
    {
        // girls and characterList are matched by index, so girls needs at least as many entries;
        // child 0 of each girl is its lock overlay.
        for (int i = 0; i < GameManager.Instance.characterList.Count; i++)
        {
            if (!GameManager.Instance.characterList[i].isLocked)
            {
                girls[i].transform.GetChild(0).gameObject.SetActive(false);
            }
        }

        // The one-shot flag is cleared here so the star burst shows only on the first visit after
        // an unlock.
        if (GameManager.Instance.onUnlockCharacterClicked)
        {
            GameManager.Instance.onUnlockCharacterClicked = false;
            starBurst.SetActive(true);
            starBurst2.SetActive(true);
        }

        // Character 3 is hidden entirely while locked.
        if (GameManager.Instance.characterList[3].isLocked)
        {
            girls[3].SetActive(false);
        }
    }

    public void OnCharacterClicked(GameObject selectedCharacter)
    {
        // The clicked object's name is its index into characterList.
        GameManager.Instance.selectedCharacterIndex = int.Parse(selectedCharacter.name);
        if (!GameManager.Instance.characterList[GameManager.Instance.selectedCharacterIndex].isLocked)
        {
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TattooMakerPanel);
        }
        else
        {
            InAppPurchases.Instance.itemToUnlock = GameManager.Instance.characterList[GameManager.Instance.selectedCharacterIndex];
            InAppPurchases.Instance.itemToUnlockText = GameManager.Instance.characterList[GameManager.Instance.selectedCharacterIndex].itemName;
            InAppPurchases.Instance.itemToUnlockTexture = selectedCharacter.GetComponent<UITexture>().mainTexture;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }
}
