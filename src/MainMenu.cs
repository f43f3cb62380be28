/*
 * Main menu that shows an interstitial ad on start, wires Facebook and Twitter callbacks and
 * places a +1 button next to the Facebook button. Login state for each service is kept in one flag
 * per service. Once a flag is set, the share buttons post or send an invite directly instead of
 * asking the user to log in first. The start buttons store a block set in GameSetup, load the game
 * scene through the loading screen and hide the +1 button. Other buttons open the developer's
 * store page or quit.
 */
using UnityEngine;

public class MainMenu : AbstractMenu
{
	[SerializeField]
	BlockSet[] blockSet;
	
	private bool IsAuntificated;
	private bool IsAuntificatedTW;

	private Vector3 fbButtongPos;
	Camera camera;

	AN_PlusButton PlusButton;

	public string googlePlayDeveloperID = "Sample+Games+Co.";
    private string developerPageTemplate = "https://play.google.com/store/apps/developer?id=";
	
	
	// Use this for initialization
	void Start ()
	{
		
        AdsManager.AdManager.DisplayInterstitial();

		//Face Book
		SPFacebook.instance.OnInitCompleteAction += OnInit;
		SPFacebook.instance.OnFocusChangedAction += OnFocusChanged;
		SPFacebook.instance.OnAuthCompleteAction += OnAuth;
		SPFacebook.instance.Init();
		
		//Twitter
		AndroidTwitterManager.instance.OnAuthCompleteAction += OnAuthCompleteAction;
		AndroidTwitterManager.instance.OnTwitterInitedAction += OnTwitterInitedAction;
		AndroidTwitterManager.instance.Init();	


		camera = GameObject.Find("Camera").GetComponent<Camera>();
		// The screen position of the Facebook button is the anchor for placing the +1 button.
		fbButtongPos = camera.WorldToScreenPoint(GameObject.Find("FBButton").transform.position);

		// Google Plus Button
		PlusButton = new AN_PlusButton("https://market.android.com/details?id=com.bririvik.blokemon", AN_PlusBtnSize.SIZE_STANDARD, AN_PlusBtnAnnotation.ANNOTATION_BUBBLE);
		// WorldToScreenPoint measures y from the bottom, so Screen.height minus y gives a distance
		// from the top edge. For example, on a 1080 pixel screen with the button at y 200, the
		// result is 880 - 50 = 830.
		PlusButton.SetPosition((int)fbButtongPos.x + Screen.width / 10, Screen.height - (int)fbButtongPos.y - 50);
		PlusButton.ButtonClicked += PlusButtonClicked;
	}

	void PlusButtonClicked()
	{
		Analytics.gua.sendAppScreenHit("+1 From inside App");
	}

	void OnInit() 
	{
		Debug.Log("FB init finished");
		
		if(SPFacebook.instance.IsLoggedIn) 
		{
			
		}
	}

	void OnAuth(FBResult result) 
	{
		
		if(SPFacebook.instance.IsLoggedIn) {
			IsAuntificated = true;
			SA_StatusBar.text = "user Login -> true";
			
			SPFacebook.instance.AppRequest("Come hunt some Pokemons with me", null, null , null, null, string.Empty, "Invite a friend to Block Craft Pokemon Edition");
			// The handler is added per request and removed in OnAppRequestCompleteAction, so each
			// invite is matched by its own subscription.
			SPFacebook.instance.OnAppRequestCompleteAction += OnAppRequestCompleteAction;
		} else {
			Debug.Log("Failed to log in");
			IsAuntificated = false;
		}
	}

	void OnAppRequestCompleteAction (FBAppRequestResult result) 
	{

		if(result.IsSucceeded) {
			Analytics.gua.sendAppScreenHit("Invited Friend/s");
		}

		SPFacebook.instance.OnAppRequestCompleteAction -= OnAppRequestCompleteAction;
	}
	
	void OnFocusChanged(bool focus) 
	{
		if(!focus) {
			// Setting the scale directly bypasses GameStateManager, so no OnPause or OnResume is
			// sent, though IsPause, which reads the scale, reports paused.
			Time.timeScale = 0;
		} else {
			Time.timeScale = 1;
		}
	}


	public void TweeterConnect()
	{
		// The flag is set by OnAuth after Twitter init finds an existing session or after
		// authentication succeeds; in the second case OnAuthCompleteAction posts the message
		// itself.
		if(IsAuntificatedTW) {
			
			
			SA_Singleton<AndroidTwitterManager>.instance.Post("Come Catch Pokemons With Me https://play.google.com/store/apps/details?id=com.bririvik.blokemon #pokemon #minecraft #androidgames");

		} else {
			SA_Singleton<AndroidTwitterManager>.instance.AuthenticateUser();
		}
	}

	private void OnAuthCompleteAction(TWResult result) 
	{
		if(result.IsSucceeded) {
			OnAuth();
			SA_Singleton<AndroidTwitterManager>.instance.Post("Come Catch Pokemons With Me https://play.google.com/store/apps/details?id=com.bririvik.blokemon #pokemon #minecraft #androidgames");
			
		}
	}

	
	private void OnTwitterInitedAction(TWResult result) 
	{
		if(SA_Singleton<AndroidTwitterManager>.instance.IsAuthed) {
			OnAuth();
		}
	}
	
	
	private void OnAuth() 
	{
		this.IsAuntificatedTW = true;
		
	}

	public void StartGameSurvival()
	{
		Analytics.gua.sendAppScreenHit("Survival Mode");
		foreach(BlockSet s in blockSet)
		{
			// Each entry is compared with the first entry's name, so the first entry always
			// matches and is the one used. An empty array skips the loop, and nothing loads.
			if(s.name == blockSet[0].name)
			{
				GameSetup.blockSet = s;
				LoadingScreen.Loading.LoadLevel("Game");

				PlusButton.Hide();
				break;
			}
		}
	}
	
	public void StartGameCreative()
	{
		Analytics.gua.sendAppScreenHit("Creative Mode");
		foreach(BlockSet s in blockSet)
		{
			if(s.name == blockSet[0].name)
			{
				GameSetup.blockSet = s;
				LoadingScreen.Loading.LoadLevel("Game");

				PlusButton.Hide();
				break;
			}
		}
	}

	public void LoginFacebook()
	{ 		
		// These are two separate checks. The second reads the flag after Login returns, while a
		// later successful login triggers OnAuth, which sends its own invite.
		if (!this.IsAuntificated) {
			SPFacebook.instance.Login();  

		} if(this.IsAuntificated) {

			SPFacebook.instance.AppRequest("Come catch some Pokemons with me", null, null , null, null, string.Empty, "Invite a friend to Block Craft Pokeblock Edition");
			SPFacebook.instance.OnAppRequestCompleteAction += OnAppRequestCompleteAction;

		}
	}
		
	
	/// <summary>
	///    Displays the additional games page on google play store.
    /// </summary>
    public void MoreGames()
    {		
		Analytics.gua.sendAppScreenHit("More Games(Menu)");
        // Shows a video ad, then opens the store page, then requests an interstitial.
        AdsManager.AdManager.DisplayVideo();
        Application.OpenURL(developerPageTemplate + googlePlayDeveloperID);
        AdsManager.AdManager.DisplayInterstitial();
    }
	
	public void Quit()
	{
		Analytics.gua.sendAppScreenHit("Quit");
		Application.Quit();
	}
	
}
