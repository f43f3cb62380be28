/*
 * Pause state lives in Time.timeScale itself rather than in a flag. Pausing drops the scale to a
 * tiny value, closes any open inventory, character or crafting window, hides the hotbar and sends
 * OnPause; resuming restores scale 1, shows the hotbar and sends OnResume. Awake caches the player
 * inventory and hotbar in static fields that the setter relies on. Escape or ClickPause toggles
 * the state.
 */
using UnityEngine;

public class GameStateManager : MonoBehaviour
{
	private static GameStateManager _manager;
	private static PlayerInventory playerInv;
	
	private static GameObject hotbar;

	/// <summary>
	/// Finds the first GameStateManager in the scene on first use and caches it.
	/// </summary>
	private static GameStateManager manager
	{	
		get
		{
			if(_manager == null)
			{
				_manager = (GameStateManager)GameObject.FindObjectOfType(typeof(GameStateManager));
			}
			return _manager;
		}
	}

	public static bool IsPause 
	{
		get 
		{
			// The threshold equals the paused scale set below, so any scale at or below 0.0001
			// reads as paused.
			return Time.timeScale <= 0.0001f;
		}
		set
		{
			if (value)
			{
				Time.timeScale = 0.0001f;
				if(playerInv.inventory.activeSelf)
				{
					playerInv.mainInventory.closeInventory();
				}
				if(playerInv.characterSystem.activeSelf)
				{
					playerInv.characterSystemInventory.closeInventory();
				}
				if(playerInv.craftSystem.activeSelf)
				{
					playerInv.craftSystemInventory.closeInventory();
				}
				if(hotbar.activeSelf)
				{
					hotbar.SetActive(false);
				}
			}
			if (!value)
			{
				Time.timeScale = 1;
				hotbar.SetActive(true);
			}
			
			// SendMessage reaches only components on the manager's own GameObject, and a missing
			// receiver is not an error.
			if (value)
				manager.SendMessage("OnPause", SendMessageOptions.DontRequireReceiver);
			if (!value)
				manager.SendMessage("OnResume", SendMessageOptions.DontRequireReceiver);
		}
	}

	public static bool IsPlaying
	{
		get
		{
			return !IsPause;
		}
		set
		{
			IsPause = !value;
		}
	}

	void Awake()
	{
		if(playerInv == null)
		{
			playerInv = GameObject.FindGameObjectWithTag("Player").GetComponent<PlayerInventory>();
		}		
		
		if(hotbar == null)
		{
			hotbar = GameObject.FindGameObjectWithTag("HotBar");
		}		
	}
	void Update()
	{
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			IsPause = !IsPause;
		}
	}
	
	public void ClickPause()
	{
		System.GC.Collect();
		IsPause = !IsPause;
	}
}
