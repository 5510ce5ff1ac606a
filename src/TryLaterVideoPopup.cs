/*
 * A popup that clears GameManager's onUnlockCharacterClicked flag on start, and whose buttons
 * close it, one also starting the purchase of everything.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel
{

	void Start () {
		if (GameManager.Instance.onUnlockCharacterClicked) {
			GameManager.Instance.onUnlockCharacterClicked = false;
		} 
	}

	public void OnUnlockEverythingClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		InAppPurchases.Instance.purchaseEverything();

	}

	public void OnOKButtonClicked(){
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
}
