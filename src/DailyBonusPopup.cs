/*
 * A panel whose only behavior is closing itself with a click sound.
 */
using UnityEngine;

public class DailyBonusPopup : BasePanel
{

	void Start ()
	{
	
	}
	
	public void OnCloseButtonClicked()
	{
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
	}
}
