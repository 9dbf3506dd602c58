/*
 * On click, builds an item from a random entry in the first database's item list, gives it a
 * random quality and level, and equips it on the assigned equipment.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Example script showing how to equip a random item from the database.
/// </summary>

[AddComponentMenu("NGUI/Examples/Equip Random Item")]
public class EquipRandomItem : MonoBehaviour
{
	public InvEquipment equipment;

	void OnClick ()
	{
		if (equipment == null) return;

		List<InvBaseItem> items = InvDatabase.list[0].items;
		if (items.Count == 0) return;
		int maxQuality = 12;

		int index = Random.Range(0, items.Count);
		InvBaseItem baseItem = items[index];
		// The list index is used as the item ID here.
		InvGameItem item = new InvGameItem(index, baseItem);
		item.quality = (InvGameItem.Quality)Random.Range(0, maxQuality);
		item.itemLevel = NGUITools.RandomRange(baseItem.minItemLevel, baseItem.maxItemLevel);
		equipment.Equip(item);
	}
}
