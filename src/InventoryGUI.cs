/*
 * Toggles a show flag for the block inventory while the game is playing. It sends an analytics
 * event for each open or close and shows the cursor while the inventory is open; while paused the
 * flag is forced off. Awake looks up the map's block set and the builder and selects block 1 as
 * the starting block.
 */
using UnityEngine;

public class InventoryGUI : MonoBehaviour
{
	private BlockSet blockSet;
	private Builder builder;
	private Block selectedBlock;
	private GameObject selectedLabel;
	private int selectedId;
	
	private UIPanel loadingPanel;
	
	private bool show;
	
	float aspecRatio = 720f / Screen.height;
	
	Vector2 scrollPosition = Vector3.zero;
	
	void Awake() 
	{  
		Map map = (Map)FindObjectOfType(typeof(Map));        		
		blockSet = map.GetBlockSet();
		builder = (Builder)GameObject.FindObjectOfType(typeof(Builder));
		selectedLabel = GameObject.Find("SelectedBlockButton/Label");
		loadingPanel = GameObject.Find("LoadingScreen").GetComponent<UIPanel>();
		
		builder.SetSelectedBlock(blockSet.GetBlock(1));
	}
	
	public void ChooseBlock() 
	{
		if(GameStateManager.IsPlaying)
		{
			
			if(!show)
			{
				
				Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
				Analytics.gua.addEventCategory("Inventory");
				Analytics.gua.addEventLabel("Open Inventory");
				Analytics.gua.addSessionControl(false);
				Analytics.gua.sendHit();
			}
			else if(show)
			{
				
				Analytics.gua.beginHit(GoogleUniversalAnalytics.HitType.Event);
				Analytics.gua.addEventCategory("Inventory");
				Analytics.gua.addEventLabel("Close Inventory");
				Analytics.gua.addSessionControl(false);
				Analytics.gua.sendHit();
			}
			
			show = !show;
			Cursor.visible = show;
		}
		// IsPause is the negation of IsPlaying, so this runs only when the toggle above was
		// skipped, clearing the flag with no event or cursor change.
		if(GameStateManager.IsPause)
		{
			show = false;
		}
	}
}
