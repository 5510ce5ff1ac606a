using UnityEngine;
using System.Collections.Generic;

public class SurprizeBox : MonoBehaviour
{
	private int itemsToUnlockCount; // Count of how many items in this list. 
	
	public string[] categoriesText;
	public Texture[] categoriesTextures;
	private bool surprizeBoxUsed = false;
	private bool surprizeBoxClick = false;
	private int surprizeBoxItemIndex;
	
	private List<BaseItem> itemsToUnlock; // List of items to include unlock candidates. 
	
	private void Start(){
		
		// Unlock order follows this list, and categoriesText and categoriesTextures must hold
		// matching entries at the same indices for every item here.
		itemsToUnlock = new List<BaseItem>() {GameManager.Instance.characterList[3],
											  GameManager.Instance.tattooCategoriesList[0],GameManager.Instance.tattooCategoriesList[1],
											  GameManager.Instance.tattooCategoriesList[2],GameManager.Instance.tattooCategoriesList[3]};
											  
		// Count of how many items in this list.
		itemsToUnlockCount = itemsToUnlock.Count; 
		
		int itemCountToUnlock = 0;
		
		// We will define which items have been unlocked and which are still locked.
		int i;
		// Counts only the leading run of unlocked items: with items 0 and 1 unlocked and item 2
		// locked, the result is 2, even if item 3 is unlocked.
		for (i=0; i < itemsToUnlockCount; i++){
			if (itemsToUnlock[i].isLocked){
				break; //Everything until now is unlocked.
			}
		}
		// Equals itemsToUnlockCount when every item is unlocked.
		itemCountToUnlock = i; 
		
		// We store the count of items unlocked. That is useful when we neet the next unlock candidate.
		PlayerPrefs.SetInt("SBOX_ITEMS",itemCountToUnlock);
		
		PlayerPrefs.Save();
				
		// Turn off SurprizeBox.
		gameObject.SetActive(false);
		
		// Wee need to make sure the player still has to unlocker an item to turn on the Surprize Box.
		if (itemCountToUnlock < itemsToUnlockCount){
			// If player already used Surprize Box we do not invoke this method again.
			if (!surprizeBoxUsed){
				
				if (AdvertisementManager.Instance.firstSessionPlayed){
					Invoke("TurnOnIcon",10f); // Show surprizebox in 10 seconds.
				} else {
					Invoke("TurnOnIcon",25f); // Show surprizebox in 25 seconds.
				}
			}
		} else {
			// Player unlocked all the items so we do not need the Surprize Box anymore.
			gameObject.SetActive(false); // Player unlocked all "unlockable items."
		}
	}
	
	private void TurnOnIcon(){
		EmitShineParticles.Instance.EmitTheParticles();
		gameObject.SetActive(true);
		Invoke("TurnOffIcon",15f); // Turn off Surprize Box in 15 seconds if the user does not interact with it.
	}
	
	private void TurnOffIcon(){
		// The 0.7 second shrink finishes before the deactivation scheduled one second later.
		TweenScale.Begin(gameObject,0.7f,Vector3.zero);
		Invoke("TurnOffSurprizeBox",1f); // Remove the surprize icon from the table. 
	}
	
	public void OnSurprizeBoxClicked(){
		
		SoundManager.Instance.PlayButtonClickSound();
		
		surprizeBoxClick = true;
		
		// Get the unlock candidate to watch in order to unlock it. 
		int storedIndex = PlayerPrefs.GetInt("SBOX_ITEMS",0); // 0 is to make sure PlayerPrefs has something to return.
		
		int itemCountToUnlock = 0;
		
		// Get current item next candidate to unlock. 
		int i;
		// Resumes from the stored index, so items before it are never rechecked. If the stored
		// value is at or past the count, the loop is skipped and no popup opens.
		for (i=storedIndex; i < itemsToUnlockCount; i++){
			if (itemsToUnlock[i].isLocked){
				break; //Everything until now is unlocked.
			}
		}
		itemCountToUnlock = i; 
		
		PlayerPrefs.SetInt("SBOX_ITEMS",itemCountToUnlock);
		PlayerPrefs.Save();
		
		if (itemCountToUnlock < itemsToUnlockCount){
		
			InAppPurchases.Instance.itemToUnlock = itemsToUnlock[itemCountToUnlock];
			InAppPurchases.Instance.itemToUnlockText = categoriesText[itemCountToUnlock];
			InAppPurchases.Instance.itemToUnlockTexture = categoriesTextures[itemCountToUnlock];
			
			// We store this information so we can increase the items unlocked once the user had watch the video.
			surprizeBoxItemIndex = itemCountToUnlock+1;
			GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);

		}
	}
	
	public void TurnOffSurprizeBox(){
		surprizeBoxUsed = true;
		gameObject.SetActive(false);
	}
	
	public void RewardUser(){
		
		if (surprizeBoxClick){
			// Written only after a click has set surprizeBoxClick. Unlike the other writes, it is
			// not followed by PlayerPrefs.Save here.
			PlayerPrefs.SetInt("SBOX_ITEMS",surprizeBoxItemIndex);
			TurnOffSurprizeBox();
		}
	}
	
	public void ToggleSurprizeBoxClicked(){
		// Clears the click so a later RewardUser call does not advance progress.
		if (surprizeBoxClick){
			surprizeBoxClick = false;
		}
	}
	
}
