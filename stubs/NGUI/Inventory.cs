// Stand-in for the NGUI inventory that the library's example scripts use: item definitions in
// databases, items made from them, equipment slots that show the equipped item's prefab on
// attachment points, storage, and slots that swap items with the one held by the pointer.
using System.Collections.Generic;
using UnityEngine;

/// <summary>An item definition: which slot it goes in, its level range and the prefab it shows.</summary>
[System.Serializable]
public class InvBaseItem
{
	public enum Slot
	{
		None,
		Weapon,
		Shield,
		Body,
	}

	public int id;
	public Slot slot = Slot.None;
	public int minItemLevel = 1;
	public int maxItemLevel = 50;
	public GameObject attachment;
}

/// <summary>One item: a definition with its own quality and level.</summary>
[System.Serializable]
public class InvGameItem
{
	public enum Quality
	{
		Broken,
		Worn,
		Plain,
		Sturdy,
		Fine,
		Polished,
		Superior,
		Masterwork,
		Rare,
		Epic,
		Heroic,
		Legendary,
	}

	public readonly int id;
	public readonly InvBaseItem baseItem;
	public Quality quality = Quality.Plain;
	public int itemLevel = 1;

	public InvGameItem(int id, InvBaseItem baseItem)
	{
		this.id = id;
		this.baseItem = baseItem;
	}
}

/// <summary>A database of item definitions; every database in the scene is searched by id.</summary>
public class InvDatabase : MonoBehaviour
{
	public List<InvBaseItem> items = new List<InvBaseItem>();

	public static InvDatabase[] list { get { return FindObjectsOfType<InvDatabase>(); } }

	public static InvBaseItem FindByID(int id)
	{
		foreach (InvDatabase db in list)
		{
			InvBaseItem item = db.items.Find(i => i.id == id);
			if (item != null) return item;
		}
		return null;
	}
}

/// <summary>What a character wears: one item a slot, each shown on the attachment points of its slot.</summary>
public class InvEquipment : MonoBehaviour
{
	readonly Dictionary<InvBaseItem.Slot, InvGameItem> items = new Dictionary<InvBaseItem.Slot, InvGameItem>();

	/// <summary>Puts the item into its own slot and hands back the item that was there.</summary>
	public InvGameItem Equip(InvGameItem item)
	{
		return Replace(item.baseItem.slot, item);
	}

	public InvGameItem GetItem(InvBaseItem.Slot slot)
	{
		InvGameItem item;
		return items.TryGetValue(slot, out item) ? item : null;
	}

	/// <summary>Puts the item (or nothing) into the slot and hands back the one it replaces; an item
	/// of another slot is handed back unequipped.</summary>
	public InvGameItem Replace(InvBaseItem.Slot slot, InvGameItem item)
	{
		if (item != null && item.baseItem.slot != slot) return item;
		InvGameItem previous = GetItem(slot);
		items[slot] = item;
		foreach (InvAttachmentPoint point in GetComponentsInChildren<InvAttachmentPoint>())
		{
			if (point.slot == slot) point.Attach(item != null ? item.baseItem.attachment : null);
		}
		return previous;
	}
}

/// <summary>A bag of items by index.</summary>
public class UIItemStorage : MonoBehaviour
{
	readonly List<InvGameItem> items = new List<InvGameItem>();

	public InvGameItem GetItem(int slot)
	{
		return slot < items.Count ? items[slot] : null;
	}

	public InvGameItem Replace(int slot, InvGameItem item)
	{
		while (items.Count <= slot) items.Add(null);
		InvGameItem previous = items[slot];
		items[slot] = item;
		return previous;
	}
}

/// <summary>A slot on screen showing one item. A click swaps the item held by the pointer with it.</summary>
public abstract class UIItemSlot : MonoBehaviour
{
	static InvGameItem heldItem;

	protected abstract InvGameItem observedItem { get; }

	protected abstract InvGameItem Replace(InvGameItem item);

	void OnClick()
	{
		heldItem = Replace(heldItem);
	}
}
