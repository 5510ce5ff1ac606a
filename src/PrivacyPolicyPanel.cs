using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{
	void Start ()
	{
	
	}
	
	/// <summary>
	/// Plays the click sound, then pops this panel off navigation.
	/// </summary>
	public void OnOkButtonClicked()
	{
        SoundManager.Instance.PlayButtonClickSound();
        GameNavigationController.Instance.PopMenu();
	}
}
