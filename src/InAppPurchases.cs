using UnityEngine;
using System.Collections.Generic;
using Unibill;

public class InAppPurchases  : Singleton<InAppPurchases> {

	
	public Texture itemToUnlockTexture;
	public BaseItem itemToUnlock;
	public string itemToUnlockText=string.Empty;

	public bool EverythingUnlocked {
		get { return PlayerPrefs.GetInt("EverythingUnlocked",0) == 0 ? false : true;}
		set	{ PlayerPrefs.SetInt("EverythingUnlocked",value == false ? 0 : 1);	}
	}

	static Dictionary<string,int> cc;


	
	private void Start () {

		if(Resources.Load("unibillInventory.json") == null)
		{
			Debug.LogError("You must define your purchasable inventory within the inventory editor!");		
			gameObject.SetActive(false);
			return;
		}

		Unibiller.onBillerReady += OnBillerReady;
		Unibiller.onTransactionsRestored += OnTransactionsRestored;
		Unibiller.onPurchaseCompleteEvent += OnPurchaseComplete;
		Unibiller.onPurchaseFailed += OnPurchaseFailed;
		Unibiller.onPurchaseRefunded += OnPurchaseRefunded;
		Unibiller.Initialise();
	}

	private void OnDisable()
	{
		
	}

	private void OnBillerReady(UnibillState state)
	{
		switch(state)
		{			
		case UnibillState.SUCCESS:
		{
			MonoBehaviour.print ("Unibill Init SUCCESS");
			Unibiller.restoreTransactions();
			break;
		}
		case UnibillState.SUCCESS_WITH_ERRORS:
		{
			MonoBehaviour.print ("Unibill Init SUCCESS with ERRORS");
			Unibiller.restoreTransactions();
			break;
		}
		case UnibillState.CRITICAL_ERROR:
		{
			MonoBehaviour.print ("Unibill Init ERROR");
			break;
		}
		}


	}


	public const string SKU_PURCHASE_EVERYTHING = "iap_all_g18";
	
	
	private void OnPurchaseCancelled(PurchasableItem purchase) 
	{
		MonoBehaviour.print("Unibill OnPurchaseCancelled : "+purchase.Id);
	}
	
	private void OnPurchaseFailed(PurchaseFailedEvent purchase) 
	{
		MonoBehaviour.print("Unibill OnPurchaseFailed : "+purchase.PurchasedItem.Id);
	}

	private void OnPurchaseRefunded( PurchasableItem purchase ) 
	{
		MonoBehaviour.print("Unibill OnPurchaseRefunded : "+purchase.Id);
	}

	private void OnTransactionsRestored ( bool isRestored )
	{
		if(!isRestored){
			MonoBehaviour.print("Unibill OnTransactionsRestored FAILED");
		}else{
			MonoBehaviour.print("Unibill OnTransactionsRestored SUCCESS");
		}



	}


	private void OnPurchaseComplete(PurchaseEvent purchase) 
	{

		MonoBehaviour.print("Unibill OnPurchaseComplete : "+purchase.PurchasedItem.Id);
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.StoreCongratsPopup);
		switch (purchase.PurchasedItem.Id) {
			
			case SKU_PURCHASE_EVERYTHING:
			{
				GoogleAnalytics.LogEvent(Constants.GA_CATEGORY_IAP,Constants.GA_ACTION_TYPE_IAP_SUCCESS,SKU_PURCHASE_EVERYTHING,0);
				
				for(int i=0; i<GameManager.Instance.animalsTattoosList.Count; i++)
				{ GameManager.Instance.animalsTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.floralTattoosList.Count; i++)
				{ GameManager.Instance.floralTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.tribalTattoosList.Count; i++)
				{ GameManager.Instance.tribalTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.geometricalTattoosList.Count; i++)
				{ GameManager.Instance.geometricalTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.heartsTattoosList.Count; i++)
				{ GameManager.Instance.heartsTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.hennaTattoosList.Count; i++)
				{ GameManager.Instance.hennaTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.starsTattoosList.Count; i++)
				{ GameManager.Instance.starsTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.crossTattoosList.Count; i++)
				{ GameManager.Instance.crossTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.wingsTattoosList.Count; i++)
				{ GameManager.Instance.wingsTattoosList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.characterList.Count; i++)
				{ GameManager.Instance.characterList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.backgroundList.Count; i++)
				{ GameManager.Instance.backgroundList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.tattooCategoriesList.Count; i++)
				{ GameManager.Instance.tattooCategoriesList[i].isLocked = false;}

				for(int i=0; i<GameManager.Instance.colorList.Count; i++)
				{ GameManager.Instance.colorList[i].isLocked = false;}

				
				
				break;
			}
			
			
		} 
		
		
		NGUITools.Broadcast("InitializeTattoosList");
		NGUITools.Broadcast("InitializeBackgroundsList");
		NGUITools.Broadcast("InitializeCharacterList");
		NGUITools.Broadcast("InitializeCategoryList");
		NGUITools.Broadcast("InitializeColorList");
		
		
#if UNITY_IPHONE || UNITY_ANDROID
		AdvertisementManager.Instance.SetAdsFreeModeEnabled();
		AdvertisementManager.Instance.HideBannerAd();
#endif
		
		
		EmitShineParticles.Instance.EmitTheParticles();

		EverythingUnlocked = true;

		PlayerPrefs.Save();
		


	}

	public void purchaseEverything()
	{
		Unibiller.initiatePurchase(Unibiller.GetPurchasableItemById(SKU_PURCHASE_EVERYTHING));

	}


	public void restorePurchases()
	{	
		Unibiller.restoreTransactions();
	}
	
	public void RewardUser()
	{
		if(itemToUnlock != null)
		{
			itemToUnlock.isLocked = false;
		}
		NGUITools.Broadcast("InitializeTattoosList");
		NGUITools.Broadcast("InitializeBackgroundsList");
		NGUITools.Broadcast("InitializeCharacterList");
		NGUITools.Broadcast("InitializeCategoryList");
		NGUITools.Broadcast("InitializeColorList");
		
		EmitShineParticles.Instance.EmitTheParticles();
		PlayerPrefs.Save();
		if(GameManager.Instance.onUnlockCharacterClicked)
		{
			NGUITools.Broadcast("NavigateToSelection");

		}
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Congratulations);

	}

}
