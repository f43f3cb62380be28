/*
 * Runs the social-sharing reward flow. The Facebook and Twitter plugins are hooked up and
 * initialised in Awake, and the share buttons open panels that pause the game. A successful friend
 * invite or tweet puts a random item into a fixed inventory slot: 25 for Facebook, 21 for Twitter.
 * Every result callback closes its panel and sets Time.timeScale back to 1. Update keeps each
 * share button hidden while its reward slot still holds an item.
 */
using UnityEngine;

public class SocialInteractionManager : MonoBehaviour {

	private bool IsAuntificatedFB = false;
	private bool IsAuntificatedTW = false;

	public GameObject facebookPanel;
	public GameObject facebookButton;

	public GameObject tweetPanel;
	public GameObject tweetButton;

	public Inventory playerInv;

	public Texture2D iconTexture;

	bool facebookSlotHasItem = true;
	bool tweeterSlotHasItem  = true;

	void Awake()
	{
		// Handlers are attached before Init is called, so callbacks raised by Init reach them.
		SA_Singleton<SPFacebook>.instance.OnInitCompleteAction += OnInit;
		SA_Singleton<SPFacebook>.instance.OnFocusChangedAction += OnFocusChanged;
		SA_Singleton<SPFacebook>.instance.OnAuthCompleteAction += OnAuthFB;

		SA_Singleton<AndroidTwitterManager>.instance.OnPostingCompleteAction += OnPostingCompleteAction;
		SA_Singleton<AndroidTwitterManager>.instance.OnAuthCompleteAction += OnAuthCompleteAction;
		SA_Singleton<AndroidTwitterManager>.instance.OnTwitterInitedAction += OnTwitterInitedAction;


		SA_Singleton<SPFacebook>.instance.Init();
		SA_Singleton<AndroidTwitterManager>.instance.Init();
	}

	void OnInit() 
	{
		if(SA_Singleton<SPFacebook>.instance.IsLoggedIn) 
		{

		} 
	}

	void OnAuthFB(FBResult result) 
	{
		if(SA_Singleton<SPFacebook>.instance.IsLoggedIn) 
		{
			IsAuntificatedFB = true;
			SA_StatusBar.text = "user Login -> true";
			SA_Singleton<SPFacebook>.instance.AppRequest("Come catch some Pokemons with me", null, null, null, null, string.Empty, "Invite a friend to Block Craft Pokeblock Edition");
			// The completion handler removes itself after one call, so each invite subscribes
			// afresh rather than stacking duplicate reward grants.
			SA_Singleton<SPFacebook>.instance.OnAppRequestCompleteAction += OnAppRequestCompleteAction;


		} 
		else 
		{
			facebookButton.SetActive(true);
			facebookPanel.SetActive(false);
			Time.timeScale = 1f;
			IsAuntificatedFB = false;
		}
	}

	void OnAppRequestCompleteAction (FBAppRequestResult result) 
	{
		if (result.IsSucceeded) 
		{
			Analytics.gua.sendAppScreenHit("Invited Friend/s");
			facebookPanel.SetActive(false);
			facebookButton.SetActive(false);
			Vector2i randomItem = GetRandomItem();
			// Slot 25 is the same slot Update watches to keep the Facebook button hidden.
			playerInv.addItemToInventorySpecificSlot(randomItem.x, randomItem.y, 25);
			Time.timeScale = 1f;
		}
		else
		{
			facebookButton.SetActive(true);
			facebookPanel.SetActive(false);
			Time.timeScale = 1f;
		}
		SA_Singleton<SPFacebook>.instance.OnAppRequestCompleteAction -= OnAppRequestCompleteAction;
	}


	void OnFocusChanged(bool focus)
	{
		// Pauses game time while the app is out of focus and resumes it on return.
		if(!focus) 
		{
			Time.timeScale = 0f;
		} 
		else 
		{
			Time.timeScale = 1f;
		}
	}

	public void OpenFacebookInvitationPanel()
	{
		facebookPanel.SetActive (true);
		Time.timeScale = 0f;
	}

	public void CloseFacebookInvitationPanel()
	{
		facebookPanel.SetActive (false);
		Time.timeScale = 1f;
	}

	public void LoginFacebook()
	{
		facebookPanel.SetActive (false);
		facebookButton.SetActive(false);
		// Without a session, the login is started and OnAuthFB sends the invite once authorised.
		// With a session, the invite is sent right away.
		if(!IsAuntificatedFB) 
		{
			SA_Singleton<SPFacebook>.instance.Login();
		}
		if(IsAuntificatedFB) 
		{
			SA_Singleton<SPFacebook>.instance.AppRequest("Come catch some Pokemons with me", null, null, null, null, string.Empty, "Invite a friend to Block Craft Pokeblock Edition");
			SA_Singleton<SPFacebook>.instance.OnAppRequestCompleteAction += OnAppRequestCompleteAction;
		}

	}

	public void OpenTweeterInvitationPanel()
	{
		tweetPanel.SetActive (true);
		Time.timeScale = 0f;
	}

	public void CloseTweeterInvitationPanel()
	{
		tweetPanel.SetActive (false);
		Time.timeScale = 1f;
	}

	public void TweeterConnect()
	{
		if(IsAuntificatedTW) 
		{
			SA_Singleton<AndroidTwitterManager>.instance.Post("Come Catch Pokemons With Me https://play.google.com/store/apps/details?id=com.example.app #pokemon #minecraft #androidgames");
			tweetButton.SetActive(false);
			tweetPanel.SetActive(false);
		} 
		else 
		{
			// After authentication, OnAuthCompleteAction sets the authed flag and posts the
			// message itself.
			SA_Singleton<AndroidTwitterManager>.instance.AuthenticateUser();
		}
	}

	void OnPostingCompleteAction (TWResult result) 
	{
		if (result.IsSucceeded) 
		{
			Analytics.gua.sendAppScreenHit("Twitted");
			tweetPanel.SetActive (false);
			tweetButton.SetActive (false);
			Vector2i randomItem = GetRandomItem ();
			playerInv.addItemToInventorySpecificSlot (randomItem.x, randomItem.y, 21);
			Time.timeScale = 1f;
		} else {
			tweetButton.SetActive (true);
			tweetPanel.SetActive (false);
			Time.timeScale = 1f;
		}
	}

	void OnAuthCompleteAction(TWResult result) 
	{
		if(result.IsSucceeded) 
		{
			OnAuth();
			SA_Singleton<AndroidTwitterManager>.instance.Post("Come Catch Pokemons With Me https://play.google.com/store/apps/details?id=com.example.app #pokemon #minecraft #androidgames");
		} 
		else 
		{
			tweetPanel.SetActive(false);
			tweetButton.SetActive(true);
			Time.timeScale = 1f;
		}
	}

	void OnTwitterInitedAction (TWResult result) 
	{
		// Sets the authenticated flag when the plugin reports an existing session at init, so
		// TweeterConnect posts directly.
		if(SA_Singleton<AndroidTwitterManager>.instance.IsAuthed) 
		{
			OnAuth();
		}
	}

	void OnAuth()
	{
		IsAuntificatedTW = true;
	}

	private Vector2i GetRandomItem()
	{
		// Unity's integer Random.Range excludes its upper bound, so this draws 1 to 85. The loop
		// redraws until the value is none of the listed numbers; for example, a draw of 44 is
		// rejected and drawn again.
		int randomNumber = Random.Range (1, 86);
		while(randomNumber == 5  ||
		      randomNumber == 10 ||
		      randomNumber == 15 ||
		      randomNumber == 20 ||
		      randomNumber == 25 ||
		      randomNumber == 30 ||
		      randomNumber == 35 ||
		      randomNumber == 40 ||
		      randomNumber == 44 ||
		      randomNumber == 52 ||
		      randomNumber == 53 ||
		      randomNumber == 56 ||
		      randomNumber == 63 ||
		      randomNumber == 68 ||
		      randomNumber == 69 ||
		      randomNumber == 77 ||
		      randomNumber == 54)
		{
			randomNumber = Random.Range (1, 86);
		}
		
		// This second value is 1 to 4 inclusive and is passed as the second argument of
		// addItemToInventorySpecificSlot.
		int randomInvSlotNumber = Random.Range (1, 5);
		return new Vector2i(randomNumber, randomInvSlotNumber);
	}

	void Update()
	{
		// Each flag starts true and is cleared the first time its slot is found empty, after which
		// that check stops. Until then, the button is forced hidden every frame while the slot
		// holds an item.
		if(facebookSlotHasItem)
		{
			if(!playerInv.SlotHasItem(25))
			{
				facebookSlotHasItem = false;
			}
			else
			{
				facebookButton.SetActive(false);
			}
		}

		if (tweeterSlotHasItem)
		{
			if(!playerInv.SlotHasItem(21))
			{
				tweeterSlotHasItem = false;
			}
			else
			{
				tweetButton.SetActive(false);
			}
		}
	}
}
