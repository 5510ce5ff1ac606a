/*
 * Main menu panel that shows a mute toggle mirroring the global AudioListener volume. It pushes
 * other panels onto the navigation stack for play, store, daily bonus, feedback and privacy, and
 * opens external promotion links. The two icon objects are always kept in opposite active states.
 */
using UnityEngine;
using ChartboostSDK;

public class MainMenuPanel : BasePanel
{
    public GameObject musicOff;
    public GameObject musicOn;
    
	
	void Start ()
	{
        GoogleAnalytics.LogScreenView("MainMenu");
        // Only a volume of exactly zero shows the muted icon; any other volume shows sound on.
        if (AudioListener.volume == 0)
        {
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }
        else
        {
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        }
	}
	
    public void SoundButtonCallBack()
    {
        // Toggles between 0 and 1; a volume between them counts as on, so it is set to 0.
        if (AudioListener.volume == 0.0f)
        {
            AudioListener.volume = 1.0f;
            musicOff.SetActive(false);
            musicOn.SetActive(true);
        }
        else
        {
            AudioListener.volume = 0.0f;
            musicOff.SetActive(true);
            musicOn.SetActive(false);
        }
    }

	public void OnPlayButtonClicked()
	{
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionPanel);   
	}

	public void OnStoreButtonClicked()
	{
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Store);
	}

	public void OnMoreGamesButtonClicked()
	{
		// The more-apps page opens only when the ad library reports apps for the default location;
		// otherwise the click does nothing.
		if (Chartboost.hasMoreApps(CBLocation.Default))
		{
			Chartboost.showMoreApps(CBLocation.Default);
		}
	}

	public void OnDailyBonusClicked()
	{
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.DailyBonusPopup);
	}

	public void OnFeedbackButtonClicked()
	{
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.RateUs);
	}

	public void OnPrivacyButtonClicked()
	{
        GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.PrivacyPolicy);
	} 
    
	public void GirlIconClicked()
	{
		GoogleAnalytics.LogEvent("Cross Promotion", "Xmas Tattoo", "Button Clicked", 0);
        Application.OpenURL("market://details?id=com.example.android.xmas.tattoo");
	}
}
