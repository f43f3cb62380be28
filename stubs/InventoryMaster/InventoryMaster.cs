// Stand-in for the inventory library: items, the item database, and inventories with numbered slots.
using System.Collections.Generic;
using UnityEngine;

public class Item
{
	public int itemID;
	public int itemValue;
	public Sprite itemIcon;
}

public class ItemDataBaseList : ScriptableObject
{
	public List<Item> itemList = new List<Item>();

	public Item getItemByID(int id) { return itemList.Find(item => item.itemID == id); }
}

public class PickUpItem : MonoBehaviour
{
	public Item item;
}

public class Inventory : MonoBehaviour
{
	readonly Dictionary<int, Item> slots = new Dictionary<int, Item>();

	public void closeInventory() { gameObject.SetActive(false); }

	public void addItemToInventorySpecificSlot(int id, int value, int slot)
	{
		var item = ((ItemDataBaseList)Resources.Load("ItemDatabase")).getItemByID(id);
		slots[slot] = new Item { itemID = id, itemValue = value, itemIcon = item.itemIcon };
	}

	public bool SlotHasItem(int slot) { return slots.ContainsKey(slot); }
}

public class PlayerInventory : MonoBehaviour
{
	public GameObject inventory, characterSystem, craftSystem;

	public Inventory mainInventory { get { return inventory.GetComponent<Inventory>(); } }
	public Inventory characterSystemInventory { get { return characterSystem.GetComponent<Inventory>(); } }
	public Inventory craftSystemInventory { get { return craftSystem.GetComponent<Inventory>(); } }
}
