/*
 * Decides when ads show. A rewarded video is shown on request, or the try-later popup opens when
 * none is loaded. Interstitials show only after the first finished tattoo and while ad-free mode
 * is off. A finished video is broadcast as RewardUser to every active object.
 */
using UnityEngine;
using ChartboostSDK;

public enum eAdsLoop
{
	MAINMENU,
	GAMEOVER,
	INCENTIVIZED
}

public class AdvertisementManager : Singleton<AdvertisementManager>
{
	private const string ADS_FREE_MODE = "AdsFreeMode";

	/// <summary>
	/// Set once the player has finished a tattoo; no interstitial shows before that.
	/// </summary>
	public bool firstSessionPlayed = false;

	private bool AdsFreeMode
	{
		// The flag is stored as 1, and a missing key means ads are on.
		get { return PlayerPrefs.GetInt(ADS_FREE_MODE, 0) == 1; }
	}

	void Awake()
	{
		Chartboost.didCompleteRewardedVideo += OnRewardedVideoCompleted;
	}

	void OnDestroy()
	{
		Chartboost.didCompleteRewardedVideo -= OnRewardedVideoCompleted;
	}

	public void ShowAd(eAdsLoop adsLoop)
	{
		if (adsLoop == eAdsLoop.INCENTIVIZED)
		{
			if (Chartboost.hasRewardedVideo(CBLocation.Default))
			{
				Chartboost.showRewardedVideo(CBLocation.Default);
			}
			else
			{
				GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.TryLaterVideoPopup);
			}
		}
		else if (firstSessionPlayed && !AdsFreeMode)
		{
			// Any loop other than MAINMENU that reaches this line uses the GameOver location.
			Chartboost.showInterstitial(adsLoop == eAdsLoop.MAINMENU ? CBLocation.MainMenu : CBLocation.GameOver);
		}
	}

	public void ShowBannerAd()
	{
		if (!AdsFreeMode)
		{
			Chartboost.showBanner(CBLocation.Default);
		}
	}

	public void HideBannerAd()
	{
		Chartboost.hideBanner();
	}

	public void SetAdsFreeModeEnabled()
	{
		PlayerPrefs.SetInt(ADS_FREE_MODE, 1);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Every panel that waits for a finished video receives RewardUser.
	/// </summary>
	private void OnRewardedVideoCompleted(CBLocation location, int reward)
	{
		NGUITools.Broadcast("RewardUser");
	}
}
