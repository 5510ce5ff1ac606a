/*
 * Builds the fixed item catalogues the game reads at startup: tattoo categories, colors, one list
 * per tattoo style, playable characters and backgrounds. Each method creates and returns a new
 * List of BaseItem from literals, so every caller gets its own copy and changes to one result
 * never reach another call. The methods share no state and can be called in any order; GameManager
 * calls each once in its Awake and keeps the results in fields. Within every list the ids are the
 * strings "1" upward with no gaps, every price is 0f and every currency type is Default. In most
 * lists only the id and the last constructor argument change from entry to entry.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Static holder with no fields: nothing is cached, so repeated calls allocate and fill a new list
/// each time.
/// </summary>
public static class DataProvider 
{
	//Tattoo Categories 
	public static List<BaseItem> getCategoriesList ()
	{
		// Fresh list on every call; unlike the item lists below, each category entry carries its
		// own distinct name as well as an id.
		List<BaseItem> list = new List<BaseItem> ();
		// All four categories pass true as the last argument, so no category differs from another
		// in that flag.
		list.Add (new BaseItem ("1", "HennaCategory", BaseItem.CurrencyType.Default, 0f, true));  
		list.Add (new BaseItem ("2", "StarsCategory", BaseItem.CurrencyType.Default, 0f, true));   
		list.Add (new BaseItem ("3", "WingsCategory", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("4", "CrossCategory", BaseItem.CurrencyType.Default, 0f, true)); 
		return list;
	}

	//Colors
	public static List<BaseItem> getColorList ()
	{
		// Every color entry shares the name "Tattoo Color", so the id string is the only field
		// that tells one color from another; code that picks a color has to go by id or by list
		// position.
		List<BaseItem> list = new List<BaseItem> ();
		// Ids 1 to 9 pass false as the last argument.
		list.Add (new BaseItem ("1", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("2", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("3", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("4", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("5", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("6", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("7", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("8", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("9", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, false));
		// From id 10 through 27 the last argument switches to true, giving 9 entries with false
		// and 18 with true out of 27.
		list.Add (new BaseItem ("10", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("11", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("12", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("13", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("14", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("15", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("16", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("17", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("18", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("19", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("20", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("21", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("22", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("23", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("24", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("25", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("26", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("27", "Tattoo Color", BaseItem.CurrencyType.Default, 0f, true));
		// The returned list has 27 entries, so valid indexes are 0 to 26 and index i holds id i +
		// 1; for example index 9 holds id "10", the first entry with true.
		return list;
	}

	//Tatoo Categoires and their items
	//Animals Tatoo List
	public static List<BaseItem> getAnimalTatooList ()
	{
		// The longest style list, with 25 entries; all share the name "AnimalTattoo", so only the
		// id separates them.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("2", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("3", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("4", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("5", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("6", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("7", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("8", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("9", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		// Ids 10 to 25 pass true, giving 9 false and 16 true; the switch at id 10 matches the
		// color list.
		list.Add (new BaseItem ("10", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("11", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("12", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("13", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("14", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("15", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("16", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("17", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("18", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("19", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("20", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("21", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("22", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("23", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("24", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("25", "AnimalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		// Indexes run 0 to 24 here, so code that assumes twelve entries per style would not reach
		// ids 13 to 25.
		return list;
	}

		//Floral Tatoo List
	public static List<BaseItem> getFloralTatooList ()
	{
		// The floral, tribal, geometric, hearts and background lists share one shape: twelve
		// entries, ids 1 to 6 false and 7 to 12 true.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("2", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("3", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("4", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("5", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("6", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		// Switch point: id 7, at index 6, is the first entry with true.
		list.Add (new BaseItem ("7", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, true));  
		list.Add (new BaseItem ("8", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, true));   
		list.Add (new BaseItem ("9", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("10", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("11", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("12", "FloralTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		return list;
	}

			//Tribal Tatoo List
	public static List<BaseItem> getTribalTatooList ()
	{
		// Same twelve-entry shape as the floral list; only the name string differs.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("2", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("3", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("4", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("5", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("6", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, false));
		// Ids 7 to 12 pass true, so half of the twelve entries carry true.
		list.Add (new BaseItem ("7", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, true));  
		list.Add (new BaseItem ("8", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, true));   
		list.Add (new BaseItem ("9", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("10", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("11", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("12", "TribalTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		return list;
	}

	//Geometrical  Tatoo List
	public static List<BaseItem> getGeometricTatooList ()
	{
		// Geometric style list, again twelve entries split six false and six true.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("2", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("3", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("4", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("5", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("6", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, false));
		// Index 6 and above carry true.
		list.Add (new BaseItem ("7", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, true));  
		list.Add (new BaseItem ("8", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, true));   
		list.Add (new BaseItem ("9", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("10", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("11", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("12", "GeometricTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		return list;
	}

	//Hearts  Tatoo List
	public static List<BaseItem> getHeartsTatooList ()
	{
		// Hearts style list, twelve entries with the same six-and-six split.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("2", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("3", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("4", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("5", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("6", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, false));
		// Ids 7 to 12 pass true.
		list.Add (new BaseItem ("7", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, true));  
		list.Add (new BaseItem ("8", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, true));   
		list.Add (new BaseItem ("9", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("10", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("11", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("12", "HeartsTattoo", BaseItem.CurrencyType.Default, 0f, true)); 
		return list;
	}

	//Henna Tatoo List
	public static List<BaseItem> getHennaTatooList ()
	{
		// The henna, stars, cross and wings lists pass false for all twelve of their entries, so
		// unlike the styles above none of them has an entry with true.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("2", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("3", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("4", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("5", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("6", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("7", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("8", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("9", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false));
		list.Add (new BaseItem ("10", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("11", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("12", "HennaTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		return list;
	}

	//Stars  Tatoo List
	public static List<BaseItem> getStarsTatooList ()
	{
		// Twelve entries, every one passing false.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("2", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("3", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("4", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("5", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("6", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("7", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("8", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("9", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("10", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("11", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("12", "StarsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		return list;
	}

	//Cross Tatoo List
	public static List<BaseItem> getCrossTatooList ()
	{
		// Twelve entries, every one passing false.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("2", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("3", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("4", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("5", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("6", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("7", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("8", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("9", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("10", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("11", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("12", "CrossTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		return list;
	}

	//Wings  Tatoo List
	public static List<BaseItem> getWingsTatooList ()
	{
		// Twelve entries, every one passing false.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("2", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("3", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("4", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("5", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("6", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("7", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("8", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("9", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("10", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("11", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("12", "WingsTattoo", BaseItem.CurrencyType.Default, 0f, false)); 
		return list;
	}
	//Character
	public static List<BaseItem> getCharacterList ()
	{
		// Four entries, each with its own distinct name rather than a shared one, so both id and
		// name identify a character here.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "Zoe", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("2", "Scarlet", BaseItem.CurrencyType.Default, 0f, false));
		// The first two characters pass false and the last two pass true.
		list.Add (new BaseItem ("3", "Miranda", BaseItem.CurrencyType.Default, 0f, true));
		list.Add (new BaseItem ("4", "Erica", BaseItem.CurrencyType.Default, 0f, true));
		return list;
	}
	//Background
	public static List<BaseItem> getBackgroundList ()
	{
		// Background list uses the twelve-entry shape of the floral list: ids 1 to 6 false, 7 to
		// 12 true.
		List<BaseItem> list = new List<BaseItem> ();
		list.Add (new BaseItem ("1", "Background", BaseItem.CurrencyType.Default, 0f, false));  
		list.Add (new BaseItem ("2", "Background", BaseItem.CurrencyType.Default, 0f, false));   
		list.Add (new BaseItem ("3", "Background", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("4", "Background", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("5", "Background", BaseItem.CurrencyType.Default, 0f, false)); 
		list.Add (new BaseItem ("6", "Background", BaseItem.CurrencyType.Default, 0f, false)); 
		// Switch point: id 7, at index 6, is the first background with true.
		list.Add (new BaseItem ("7", "Background", BaseItem.CurrencyType.Default, 0f, true));  
		list.Add (new BaseItem ("8", "Background", BaseItem.CurrencyType.Default, 0f, true));   
		list.Add (new BaseItem ("9", "Background", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("10", "Background", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("11", "Background", BaseItem.CurrencyType.Default, 0f, true)); 
		list.Add (new BaseItem ("12", "Background", BaseItem.CurrencyType.Default, 0f, true)); 
		return list;
	}
}
