using UnityEngine;
using System;
using System.Collections.Generic;

using System.Security.Cryptography;
using System.Text;

public class DailyBonusZalvoVo : MonoBehaviour {

	private const string GAME_LAST_OPENED = "GameLastOpened";
	private const string Daily_Bonus_Index = "DailyBonusIndex";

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
	
		DateTime dtn = DateTime.Now;
		if(Convert.ToDateTime(PlayerPrefs.GetString(GAME_LAST_OPENED, dtn.ToString())).ToString().CompareTo(dtn.ToString()) == 0)
		{
			SaveCurrentTime();
		}

	}

	void SaveCurrentTime()
	{
		PlayerPrefs.SetString(GAME_LAST_OPENED, DateTime.Now.ToString());
		
		PlayerPrefs.SetInt(Daily_Bonus_Index, 0);
		
		// make sure to save the data
		PlayerPrefs.Save();
		ScheduleDailyBonusNotification("Congratulations", "You have just unlocked " + itemsName[0] + ". Play Tattoo Maker daily to unlock more items",hoursSlots[0]);
		
	}

	public void IsBonusReady()
	{

		DateTime dtn = DateTime.Now;
		DateTime dto = Convert.ToDateTime(PlayerPrefs.GetString(GAME_LAST_OPENED, dtn.ToString()));
		TimeSpan df = dtn.Subtract(dto);

		int dbI = PlayerPrefs.GetInt(Daily_Bonus_Index,0);

		int firstLocked = 0;
		for(; firstLocked < DBitemsCount; firstLocked++)
		{
			if(dailyBonusItems[firstLocked].isLocked)
				break;
		}
		dbI = firstLocked;
		print(dbI);
		PlayerPrefs.SetInt(Daily_Bonus_Index,dbI);
		PlayerPrefs.Save();
		if (dbI < DBitemsCount && df.TotalHours >= hoursSlots[dbI])
		{
			PlayerPrefs.SetString(GAME_LAST_OPENED, dtn.ToString());
			
			InAppPurchases.Instance.itemToUnlockTexture = itemsTextures[dbI];
			InAppPurchases.Instance.itemToUnlockText = itemsName[dbI];
			
			Invoke("PushCongratsPopup", 2f);
			
			if (dbI + 1 < DBitemsCount)
				ScheduleDailyBonusNotification("Congratulations", "You have just unlocked " + itemsName[dbI + 1] + " Play Tattoo Maker daily to unlock more Items" , hoursSlots[dbI + 1]);
			dbI++;
			PlayerPrefs.SetInt(Daily_Bonus_Index, dbI);
		}
	}
	
	void PushCongratsPopup()
	{
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.Congratulations);
	}

	void UnlockDailyBonusItems()
	{

		int dbI = PlayerPrefs.GetInt(Daily_Bonus_Index);

		if (dbI <= DBitemsCount)
		{
			for(int i = 0; i < dbI; i++)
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
