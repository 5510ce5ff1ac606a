using UnityEngine;
using System;
using System.Collections.Generic;

public class DailyBonusZalvoVo : MonoBehaviour {

	private const string GAME_LAST_OPENED = "GameLastOpened";
	private const string DAILY_BONUS_INDEX = "DailyBonusIndex";

	private static DailyBonusZalvoVo instance;
	public static DailyBonusZalvoVo Instance
	{
		get
		{
			if(instance == null)
			{
				instance = FindObjectOfType<DailyBonusZalvoVo>();
			}
			return instance;
		}
		set
		{
			instance = value;
		}
	}

	public int[] hoursSlots;
	public string[] itemsName;
	public Texture2D[] itemsTextures;
	public int DBitemsCount;
	List<BaseItem> dailyBonusItems;
	
	private void Start()
	{
		

		dailyBonusItems = new List<BaseItem>();
		AddDailyBonusItem(GameManager.Instance.tribalTattoosList[6]);
		AddDailyBonusItem(GameManager.Instance.animalsTattoosList[9]);
		AddDailyBonusItem(GameManager.Instance.floralTattoosList[11]);
		AddDailyBonusItem(GameManager.Instance.geometricalTattoosList[7]);
		AddDailyBonusItem(GameManager.Instance.heartsTattoosList[7]);
		AddDailyBonusItem(GameManager.Instance.heartsTattoosList[11]);


		InitializeDailyGameBonus();
		IsBonusReady();
		UnlockDailyBonusItems();

	}

	void InitializeDailyGameBonus()
	{
	
		DateTime now = DateTime.Now;
		if(Convert.ToDateTime(PlayerPrefs.GetString(GAME_LAST_OPENED, now.ToString())).ToString().CompareTo(now.ToString()) == 0)
		{
			SaveCurrentTime();
		}

	}

	void SaveCurrentTime()
	{
		PlayerPrefs.SetString(GAME_LAST_OPENED, DateTime.Now.ToString());
		
		PlayerPrefs.SetInt(DAILY_BONUS_INDEX, 0);
		
		// make sure to save the data
		PlayerPrefs.Save();
		ScheduleDailyBonusNotification("Congratulations", "You have just unlocked " + itemsName[0] + ". Play Tattoo Maker daily to unlock more items",hoursSlots[0]);
		
	}

	public void IsBonusReady()
	{

		DateTime now = DateTime.Now;
		DateTime lastOpened = Convert.ToDateTime(PlayerPrefs.GetString(GAME_LAST_OPENED, now.ToString()));
		TimeSpan sinceLastOpened = now.Subtract(lastOpened);

		int bonusIndex = PlayerPrefs.GetInt(DAILY_BONUS_INDEX,0);

		int firstLocked = 0;
		for(; firstLocked < DBitemsCount; firstLocked++)
		{
			if(dailyBonusItems[firstLocked].isLocked)
				break;
		}
		bonusIndex = firstLocked;
		print(bonusIndex);
		PlayerPrefs.SetInt(DAILY_BONUS_INDEX,bonusIndex);
		PlayerPrefs.Save();
		if (bonusIndex < DBitemsCount && sinceLastOpened.TotalHours >= hoursSlots[bonusIndex])
		{
			PlayerPrefs.SetString(GAME_LAST_OPENED, now.ToString());
			
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[bonusIndex];
			InAppPurchases.Instance.itemToUnlockText = itemsName[bonusIndex];
			
			Invoke("PushCongratsPopup", 2f);
			
			if (bonusIndex + 1 < DBitemsCount)
				ScheduleDailyBonusNotification("Congratulations", "You have just unlocked " + itemsName[bonusIndex + 1] + " Play Tattoo Maker daily to unlock more Items" , hoursSlots[bonusIndex + 1]);
			bonusIndex++;
			PlayerPrefs.SetInt(DAILY_BONUS_INDEX, bonusIndex);
		}
	}
	
	void PushCongratsPopup()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Congratulations);
	}

	void UnlockDailyBonusItems()
	{

		int bonusIndex = PlayerPrefs.GetInt(DAILY_BONUS_INDEX);

		if (bonusIndex <= DBitemsCount)
		{
			for(int i = 0; i < bonusIndex; i++)
			{
				dailyBonusItems[i].isLocked = false;
			}
		}
	}

	void AddDailyBonusItem(BaseItem item)
	{
		dailyBonusItems.Add(item);
	}

	void AddDailyBonusItems(BaseItem[] items)
	{
		
	}
	#if UNITY_ANDROID && !UNITY_EDITOR
	private void ScheduleDailyBonusNotification(string title,string notificationMessage,int nextScheduleHours)
	{
		TimeSpan timeToNotify = new TimeSpan(nextScheduleHours,0,0);
		UnityLocalNotification.SendNotification(2221,(long)timeToNotify.TotalSeconds,title,notificationMessage,new Color32(255,255,255,255),true,true,true,string.Empty,UnityLocalNotification.NotificationExecuteMode.Inexact);
	}
	#else
	
	private void ScheduleDailyBonusNotification(string title,string notificationMessage,int nextScheduleHours)
	{
	}
	#endif
}
