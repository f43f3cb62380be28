/*
 * Spawns ground pickups at this object's position when loot drops. Start loads a shared item
 * database and pickup prefab from Resources, which DropPikachuItem needs before it is called; it
 * rolls two independent chances and drops at most once per component.
 */
using UnityEngine;

public class MonsterDropItem : MonoBehaviour {

	[SerializeField]
	private static ItemDataBaseList itemDatabase;
	private static GameObject prefab3DItem;

	private bool itemsDropped;

	// Use this for initialization
	private void Start () {
		// The fields are static, so only the first instance whose Start finds them null loads
		// them.
		if(itemDatabase == null) {
			itemDatabase = (ItemDataBaseList)Resources.Load("ItemDatabase");
		}
		if(prefab3DItem == null) {
			prefab3DItem = Resources.Load("Prefabs/3D Item") as GameObject;
		}
	}

	public void DropPikachuItem() {
		if(!itemsDropped) {
			int dropNumP = Random.Range(0, 10);
			
			// Integer Random.Range excludes its maximum, giving 0 to 9, so 0 to 5 is a 60% chance.
			if(dropNumP <= 5) {
				GameObject itemDrop = Instantiate(prefab3DItem) as GameObject;
				itemDrop.AddComponent<PickUpItem>();
				itemDrop.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(45);
				string fileID = itemDrop.GetComponent<PickUpItem>().item.itemIcon.name;
				itemDrop.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/" + fileID) as Texture2D;
				itemDrop.transform.localPosition = gameObject.transform.localPosition;
				// The pickup is lifted one unit above the monster's position.
				itemDrop.transform.localPosition = new Vector3 (itemDrop.transform.localPosition.x, itemDrop.transform.localPosition.y + 1.0f, itemDrop.transform.localPosition.z);
			}

			int dropNumM = Random.Range(0, 10);
			// 0 to 3 of 0 to 9 gives a 40% chance.
			if(dropNumM <= 3) {
				GameObject itemDrop = Instantiate(prefab3DItem) as GameObject;
				itemDrop.AddComponent<PickUpItem>();
				itemDrop.GetComponent<PickUpItem>().item = itemDatabase.getItemByID(47);
				string fileID = itemDrop.GetComponent<PickUpItem>().item.itemIcon.name;
				itemDrop.transform.GetChild(0).gameObject.GetComponent<Renderer>().material.mainTexture = Resources.Load("pack2/" + fileID) as Texture2D;
				itemDrop.transform.localPosition = gameObject.transform.localPosition;
				itemDrop.transform.localPosition = new Vector3 (itemDrop.transform.localPosition.x, itemDrop.transform.localPosition.y + 1.0f, itemDrop.transform.localPosition.z);
			}
			// This is set even when neither roll spawns anything, so later calls do nothing.
			itemsDropped = true;
		}
	}
}
