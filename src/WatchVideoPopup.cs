using UnityEngine;

/// <summary>
/// Offers a rewarded video for the item that InAppPurchases holds to unlock.
/// </summary>
public class WatchVideoPopup : BasePanel
{
	public UITexture imageHolder;
	public UILabel imageName;

	void Start ()
	{
		imageName.text = InAppPurchases.Instance.itemToUnlockText;
		imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect();
	}

	public void OnWatchButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		AdvertisementManager.Instance.ShowAd(eAdsLoop.INCENTIVIZED);
	}

	/// <summary>
	/// A declined offer must not advance the surprise box.
	/// </summary>
	public void OnCloseButtonClicked()
	{
		SoundManager.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PopMenu();
		NGUITools.Broadcast("ToggleSurprizeBoxClicked");
	}
}
