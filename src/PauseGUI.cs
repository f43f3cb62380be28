/*
 * Reacts to the OnPause and OnResume messages that GameStateManager sends to its object. It shows
 * a video ad and the pause panel and deactivates the movement joystick on pause, and reverses this
 * on resume. Its buttons resume, quit to the main menu, open the store page or reload the game
 * scene.
 */
using UnityEngine;

public class PauseGUI : MonoBehaviour {
	
	private GameObject pausePanel;
	private ETCJoystick moveJostick;
	public string googlePlayDeveloperID = "Example+Studio";
    private string developerPageTemplate = "https://play.google.com/store/apps/developer?id=";
	
	void Awake () 
	{
		pausePanel = GameObject.Find("PausePanel");
		pausePanel.SetActive(false);
		moveJostick = GameObject.Find("Movement Joystick").GetComponent<ETCJoystick>();
	}
	
	void OnResume()
	{
		pausePanel.SetActive(false);
		
		moveJostick.activated = true;
	}
	
	void OnPause()
	{
		AdsManager.AdManager.DisplayVideo();
		pausePanel.SetActive(true);
		
		moveJostick.activated = false;
	}
	
	public void ClickResume()
	{
		GameStateManager.IsPlaying = true;
	}
	
	public void ClickQuit()
	{
		Analytics.gua.sendAppScreenHit("Quit(Menu)");
		moveJostick.enabled = false;
		//****Loading***//
		LoadingScreen.Loading.LoadLevel("MainMenu");
		// Resuming after the load call restores time scale 1 and the hotbar and sends OnResume.
		GameStateManager.IsPlaying = true;		
	}
	
	public void ClickMoreGames()
	{
		Analytics.gua.sendAppScreenHit("More Games(Pause)");
		AdsManager.AdManager.DisplayInterstitial();
		Application.OpenURL(developerPageTemplate + googlePlayDeveloperID);
	}
	
	public void ClickRestart()
	{
		Analytics.gua.sendAppScreenHit("Restart(Game Over)");
		AdsManager.AdManager.DisplayInterstitial(); 
		LoadingScreen.Loading.LoadLevel("Game");
	}
}
