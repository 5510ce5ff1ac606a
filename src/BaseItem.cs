/*
 * Describes a purchasable item by id, name, currency and price, and keeps its locked state in
 * PlayerPrefs under the key id + "_" + itemName rather than in a field.
 */
using UnityEngine;

public class BaseItem
{
    public enum CurrencyType
    {
        Default = 0,
        XP,
        Coins,
        Gems
    }
    public string id;
    public string itemName;
    public CurrencyType currencyType;
    public float price;

    public bool isLocked
    {
        get { return PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0; }

        set
        {
            bool actualValue = PlayerPrefs.GetString(id + "_" + itemName, "True").CompareTo("True") == 0;

            // A missing key reads as locked. Assigning true writes only when the item is already
            // locked, so once "False" is stored the item stays unlocked.
            if (value && actualValue)
            {
                 PlayerPrefs.SetString(id + "_" + itemName, "True");
            }
            else if (!value)
            {
                  PlayerPrefs.SetString(id + "_" + itemName, "False");
            }
        }
    }

    public BaseItem(string id, string itemName, CurrencyType currencyType, float price, bool isLocked)
    {
        this.id = id;
        this.itemName = itemName;
        this.currencyType = currencyType;
        this.price = price;
        this.isLocked = isLocked;
    }

    public BaseItem()
    {
        
    }
}
