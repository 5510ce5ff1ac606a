/*
 * Keeps one manager object alive across scene loads, holds the catalogue lists that DataProvider
 * builds, and offers pause control and a delayed local notification. Awake either destroys a
 * duplicate copy or registers this object as the static instance, then fills every list; Start
 * then schedules the notification. Other code reaches the manager through Instance, which searches
 * the scene when the static field is empty.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using unitycoder_TattooPaint;

public class GameManager : MonoBehaviour {

	private static GameManager instance;                                

	public TattooPaint tattooPaint;

	public int selectedCharacterIndex = 0;
	public List<BaseItem> tattooCategoriesList;
	public List<BaseItem> animalsTattoosList;
	public List<BaseItem> floralTattoosList;
	public List<BaseItem> tribalTattoosList;
	public List<BaseItem> geometricalTattoosList;
	public List<BaseItem> heartsTattoosList;
	public List<BaseItem> hennaTattoosList;
	public List<BaseItem> starsTattoosList;
	public List<BaseItem> crossTattoosList;
	public List<BaseItem> wingsTattoosList;
	public List<BaseItem> characterList;
	public List<BaseItem> backgroundList;
	public List<BaseItem> colorList;
	public bool inPaintingMode;
	public bool onUnlockCharacterClicked;
	public bool isPaused = false;
	public bool isSoundPaused;

	public static GameManager Instance
	{
		get 
		{
			if (instance == null) 
			{
				// Fallback search runs only while the static field is null and still yields null
				// when no GameManager exists.
				instance = FindObjectOfType<GameManager>();                             
			}
			return instance;
		}
		set { instance = value; }
	}

	public void PauseGame()
	{
		isPaused = true;
		// A timeScale of 0 stops scaled time such as Time.deltaTime, but Update methods keep
		// running; UnPauseGame sets it back to 1.
		Time.timeScale = 0.0f;
	}

	public void UnPauseGame()
	{
		isPaused = false;
		Time.timeScale = 1.0f;
	}

	void Awake ()
	{

		// Counts objects tagged "GameManager", so the object must carry that tag; a copy arriving
		// with a new scene sees a count of 2 and removes itself, leaving the persisted one.
		if (GameObject.FindGameObjectsWithTag ("GameManager").Length > 1) 
		{
			// Destroy is deferred to the end of the frame, so the rest of Awake still runs on this
			// copy.
			Destroy (gameObject);
		} 
		else 
		{
			instance = this;
			DontDestroyOnLoad (gameObject);
		}

		// Goes through Instance rather than this: on the duplicate path it resets the surviving
		// manager's flag.
		Instance.isSoundPaused = false;
		// Replaces any list values set in the Inspector with fresh DataProvider lists.
		tattooCategoriesList = DataProvider.getCategoriesList ();
		animalsTattoosList = DataProvider.getAnimalTatooList ();
		floralTattoosList = DataProvider.getFloralTatooList ();
		geometricalTattoosList = DataProvider.getGeometricTatooList ();
		tribalTattoosList = DataProvider.getTribalTatooList ();
		heartsTattoosList = DataProvider.getHeartsTatooList ();
		hennaTattoosList = DataProvider.getHennaTatooList ();
		starsTattoosList = DataProvider.getStarsTatooList ();
		crossTattoosList = DataProvider.getCrossTatooList ();
		wingsTattoosList = DataProvider.getWingsTatooList ();
		characterList = DataProvider.getCharacterList ();
		backgroundList = DataProvider.getBackgroundList ();
		colorList = DataProvider.getColorList ();
	}

	void Start()
	{
		ScheduleLocalNotification ();
	}

	void ScheduleLocalNotification()
	{

		string[] messages = { "Play Tattoo Maker to show your tattoo art skills", 
			"New tattoo categories waiting just for you, play Tattoo Maker now!", 
			"Select from range of colors. Play Tattoo Maker now!"};
		
		TimeSpan eightHours = new TimeSpan(8, 0, 0);
		// The delay is 28800 seconds; Random.Range with int arguments excludes the upper bound, so
		// it picks message 0, 1 or 2.
		UnityLocalNotification.SendNotification (2252, (long)eightHours.TotalSeconds, "Tattoo Maker", messages [UnityEngine.Random.Range (0, messages.Length)], new Color32 (0xff, 0xff, 0xff, 255), true, true, true, string.Empty, UnityLocalNotification.NotificationExecuteMode.Inexact);
	}
}
