// Stand-in for the Unibill billing plug-in: a store that reads the inventory, restores nothing and
// answers every purchase as failed, so nothing here is ever paid.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;
using UnityEngine;

namespace Unibill
{
	public enum UnibillState
	{
		SUCCESS,
		SUCCESS_WITH_ERRORS,
		CRITICAL_ERROR
	}

	public class PurchasableItem
	{
		public string Id { get; set; }
	}

	public class PurchaseEvent
	{
		public PurchasableItem PurchasedItem { get; set; }
	}

	public class PurchaseFailedEvent
	{
		public PurchasableItem PurchasedItem { get; set; }
	}

	public static class Unibiller
	{
		static List<PurchasableItem> items = new List<PurchasableItem>();

		public static event Action<UnibillState> onBillerReady;
		public static event Action<bool> onTransactionsRestored;
		public static event Action<PurchaseEvent> onPurchaseCompleteEvent;
		public static event Action<PurchaseFailedEvent> onPurchaseFailed;
		public static event Action<PurchasableItem> onPurchaseRefunded;

		// Reads the item ids from the inventory in Resources/.
		public static void Initialise()
		{
			TextAsset inventory = (TextAsset)Resources.Load("unibillInventory.json");
			items = JsonDocument.Parse(inventory.text).RootElement.GetProperty("purchasableItems").EnumerateArray()
				.Select(e => new PurchasableItem { Id = e.GetProperty("id").GetString() }).ToList();
			Console.WriteLine("store: ready with " + string.Join(", ", items.Select(i => i.Id)));
			// The ready event fires inside Initialise, so only handlers added before the call hear
			// it. The real plug-in reports readiness later, once the store answers.
			onBillerReady?.Invoke(UnibillState.SUCCESS);
		}

		public static void restoreTransactions()
		{
			Console.WriteLine("store: no purchases to restore");
			onTransactionsRestored?.Invoke(true);
		}

		public static void initiatePurchase(PurchasableItem item)
		{
			Console.WriteLine("store: purchase of " + item.Id + " not paid");
			onPurchaseFailed?.Invoke(new PurchaseFailedEvent { PurchasedItem = item });
		}

		public static PurchasableItem GetPurchasableItemById(string id)
		{
			return items.Find(i => i.Id == id);
		}
	}
}
