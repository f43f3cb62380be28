/*
 * Keeps one persistent loading overlay alive across scene loads and starts asynchronous level
 * loads. The overlay stays up until both the scene and the world generator's initial radius are
 * ready. In the Game level, Start hides the joystick, inventory buttons, hotbar and game-over
 * panel. Update polls the load each frame, and once the world reports its radius built,
 * WaitForTerrainLoad turns those controls back on.
 */
using UnityEngine;

public class LoadingScreen : MonoBehaviour {

	public static LoadingScreen Loading;
	private GameObject progressBar;
	public AsyncOperation async = null;

	private UIPanel loadingPanel;

	// Static, so that the surviving instance uses what the Game level's copy finds in Start.
	private static GameObject moveJoystick;
	private static GameObject gameOverPanel;
	private static GameObject invButtons;
	private static GameObject hotbar;

	private static WorldGenerator worldGen;

	void Start()
	{
		if (Loading == null) 
		{
			// The first instance survives scene changes and a later copy is destroyed. Destroy is
			// deferred to the end of the frame, so the rest of Start still runs and fills the
			// static references.
			DontDestroyOnLoad(gameObject);
			Loading = this;
		}
		else if(Loading != this)
		{
			Destroy(gameObject);
		}
		if (Application.loadedLevelName == "Game") {
			moveJoystick = GameObject.Find ("Movement Joystick");
			moveJoystick.SetActive (false);
			invButtons = GameObject.Find ("Panel - Buttons");
			invButtons.SetActive (false);
			worldGen = GameObject.Find ("Map").GetComponent<WorldGenerator> ();
			hotbar = GameObject.FindGameObjectWithTag ("HotBar");
			hotbar.SetActive (false);
			gameOverPanel = GameObject.Find ("GameOverPanel");
			gameOverPanel.SetActive (false);

			AdsManager.AdManager.DisplayVideo ();
		}
		loadingPanel = this.gameObject.GetComponent<UIPanel> ();
	}

	void Update()
	{
		if (worldGen == null && Application.loadedLevelName != "MainMenu") {
			worldGen = GameObject.Find ("Map").GetComponent<WorldGenerator> ();
		}
		if (worldGen != null && loadingPanel.enabled && worldGen.radiusIsBuilt) {
			System.GC.Collect ();
			WaitForTerrainLoad ();
		}
		if (async != null) 
		{
			UpdateProgressBar();
		}
	}

	public void LoadLevel(string name)
	{
		LoadALevelAsync (name);
	}
	
	public void LoadALevelAsync(string name)
	{
		// The operation is polled by Update every frame until UpdateProgressBar or
		// WaitForTerrainLoad clears it.
		async = Application.LoadLevelAsync (name);
	}

	public void UpdateProgressBar()
	{
		if(!async.isDone)
		{
			loadingPanel.enabled = true;
			
		}else if(async.isDone)
		{
			// In the Game level the panel stays on until WaitForTerrainLoad.
			loadingPanel.enabled = worldGen != null;
			async = null;
			// Back in the menu the Game level's joystick is destroyed.
			if (moveJoystick != null)
				moveJoystick.SetActive(true);
		}
	}

	private void WaitForTerrainLoad()
	{
		invButtons.SetActive (true);
		hotbar.SetActive (true);
		loadingPanel.enabled = false;
		async = null;
		moveJoystick.SetActive(true);
	}
}
