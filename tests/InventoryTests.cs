/*
 * Exercises the inventory example scripts: an item database, equipment with attachment points,
 * random equipping and the drag-free slot swaps. Build fills the shared fields with a sword and an
 * armour item and a hero whose hand child is the weapon attachment point. Each test then equips
 * through a different script and checks the slot and the attached copy.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>The NGUI inventory examples.</summary>
public class InventoryTests : GameTest
{
	InvBaseItem sword, armour;
	GameObject hero, hand;

	/// <summary>
	/// Puts the hand at local (1, 2, 3) under a hero at the origin, so attached copies land at that
	/// world point.
	/// </summary>
	void Build()
	{
		GameObject swordPrefab = Engine.Prefab("Sword");
		InvDatabase db = Scenes.Obj("Database", null, typeof(InvDatabase)).GetComponent<InvDatabase>();
		sword = new InvBaseItem { id = 0, slot = InvBaseItem.Slot.Weapon, minItemLevel = 5, maxItemLevel = 6, attachment = swordPrefab };
		armour = new InvBaseItem { id = 1, slot = InvBaseItem.Slot.Body };
		db.items = new List<InvBaseItem> { sword, armour };
		hero = Scenes.Obj("Hero", null, typeof(InvEquipment));
		hand = Scenes.Obj("Hand", hero.transform);
		hand.transform.localPosition = new Vector3(1, 2, 3);
		hand.AddComponent<InvAttachmentPoint>().slot = InvBaseItem.Slot.Weapon;
	}

	[Fact]
	public void EquipItemsEquipsKnownIdsAndGoes()
	{
		Build();
		EquipItems equip = hero.AddComponent<EquipItems>();
		equip.itemIDs = new[] { 0, 99 };
		Engine.Frame();
		InvGameItem item = hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon);
		Assert.Same(sword, item.baseItem);
		Assert.InRange((int)item.quality, 0, 11);
		Assert.InRange(item.itemLevel, 5, 6);
		// Unknown id 99 only logs a warning. The known sword is equipped with a random quality and
		// level.
		Assert.Contains("Warning: Can't resolve the item ID of 99", Debug.log);
		// EquipItems removes itself after its single run, and the sword copy hangs under the hand.
		Assert.Null(hero.GetComponent<EquipItems>());
		Assert.NotNull(hand.transform.Find("Sword(Clone)"));
	}

	[Fact]
	public void EquipRandomItemEquipsFromTheFirstDatabase()
	{
		Build();
		GameObject button = Scenes.Obj("Random", null, typeof(EquipRandomItem));
		Engine.Click(button);
		// Without equipment set, a click equips nothing.
		Assert.Null(hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon));
		button.GetComponent<EquipRandomItem>().equipment = hero.GetComponent<InvEquipment>();
		for (int i = 0; i < 6; i++)
		{
			Engine.Click(button);
		}
		// Six random picks fill both the weapon and body slots.
		Assert.NotNull(hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Weapon));
		Assert.NotNull(hero.GetComponent<InvEquipment>().GetItem(InvBaseItem.Slot.Body));
	}

	[Fact]
	public void AttachmentPointKeepsOneCopy()
	{
		Build();
		InvAttachmentPoint point = hand.GetComponent<InvAttachmentPoint>();
		GameObject first = point.Attach(sword.attachment);
		Assert.Same(hand.transform, first.transform.parent);
		Assert.Equal(Vector3.zero, first.transform.localPosition);
		Assert.Equal(new Vector3(1, 2, 3), first.transform.position);
		// Attaching the same prefab again returns the existing copy. Null removes it after a
		// frame.
		Assert.Same(first, point.Attach(sword.attachment));
		point.Attach(null);
		Engine.Frame();
		Assert.True(first == null);
		Assert.Null(hand.transform.Find("Sword(Clone)"));

		hero.GetComponent<InvEquipment>().Equip(new InvGameItem(0, sword));
		// Equipping through InvEquipment attaches the copy too.
		Assert.NotNull(hand.transform.Find("Sword(Clone)"));
	}

	[Fact]
	public void SlotsSwapTheHeldItem()
	{
		Build();
		InvEquipment equipment = hero.GetComponent<InvEquipment>();
		InvGameItem item = new InvGameItem(1, armour);
		equipment.Equip(item);
		UIEquipmentSlot slot = Scenes.Obj("BodySlot", null, typeof(UIEquipmentSlot)).GetComponent<UIEquipmentSlot>();
		slot.equipment = equipment;
		slot.slot = InvBaseItem.Slot.Body;
		UIStorageSlot bag = Scenes.Obj("Bag", null, typeof(UIStorageSlot)).GetComponent<UIStorageSlot>();
		bag.storage = Scenes.Obj("Storage", null, typeof(UIItemStorage)).GetComponent<UIItemStorage>();
		bag.slot = 2;
		UIStorageSlot loose = Scenes.Obj("Loose", null, typeof(UIStorageSlot)).GetComponent<UIStorageSlot>();

		Engine.Click(slot.gameObject);
		Assert.Null(equipment.GetItem(InvBaseItem.Slot.Body));
		// The click on the loose slot, which has no storage, leaves the item held for the bag.
		Engine.Click(loose.gameObject);
		Engine.Click(bag.gameObject);
		Assert.Same(item, bag.storage.GetItem(2));
		Engine.Click(bag.gameObject);
		Assert.Null(bag.storage.GetItem(2));
		Engine.Click(slot.gameObject);
		// Each click swaps: the slot takes the held item and hands back what it had, so the armour
		// returns to the body slot.
		Assert.Same(item, equipment.GetItem(InvBaseItem.Slot.Body));
	}
}
