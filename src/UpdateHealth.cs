/*
 * Shows the player's health scaled down by the Defence world variable, plays a hit animation on
 * damage, turns the text red at a quarter of maximum, and opens the game-over panel at zero. Raw
 * hit points are inflated by defence so the shown value stays on a 0 to 100 scale. With Defence
 * 20, the maximum is 125 raw points, shown as 100.
 */
using UnityEngine;

public class UpdateHealth : MonoBehaviour {

	private UnityEngine.UI.Text healthText;
	private Killable playerKillable;
	private int lastHealth;
	private Animator playerAnimator;
	private GameObject gameOverPanel;
	private GameObject easyTouch;
	private GameObject easyTouchControllers;
	private GameObject inventory;

	private InGameWorldVariable defenceVariable;
	private float correctedHealth;
	private float floatPresentedHealth;
	[HideInInspector]
	public float maxHealth;

	private int lastDefence;
	private bool defenceAssigned;
	
	void Awake()
	{
		// Looked up in Awake because GameObject.Find skips inactive objects, and LoadingScreen's
		// Start deactivates this panel.
		gameOverPanel = GameObject.Find ("GameOverPanel");
	}

	void Start()
	{
		defenceVariable = WorldVariableTracker.GetWorldVariable ("Defence");
		easyTouch = GameObject.Find("EasyTouch");
		easyTouchControllers = GameObject.Find("EasyTouchControlsCanvas");
		inventory = GameObject.Find ("Inventory's");

		playerAnimator = GameObject.FindGameObjectWithTag ("Player").GetComponent<Animator> ();
		healthText = transform.GetChild(0).GetComponent<UnityEngine.UI.Text> ();
		playerKillable = GameObject.FindGameObjectWithTag("Player").GetComponent<Killable>();

		healthText.text = playerKillable.currentHitPoints + "";
		lastHealth = playerKillable.currentHitPoints;

		lastDefence = defenceVariable.CurrentIntValue;

		correctedHealth = 100;
		floatPresentedHealth = 100;
	}

	void Update () 
	{
		UpdateCorrectedHealth ();

		// When defence changes, or on the first frame if it was already non-zero at Start, raw hit
		// points are rescaled from the last shown value so the displayed number stays the same.
		if (lastDefence != defenceVariable.CurrentIntValue || (lastDefence != 0 && !defenceAssigned)) 
		{
			playerKillable.currentHitPoints = (int)correctedHealth;
			lastDefence = defenceVariable.CurrentIntValue;
			lastHealth = (int)correctedHealth;
			defenceAssigned = true;
		}

		if (lastHealth != playerKillable.currentHitPoints) 
		{
			if(lastHealth > playerKillable.currentHitPoints)
			{
				playerAnimator.CrossFade("PlayerGetHit", 0f);
			}

			healthText.text = ((int)floatPresentedHealth) + "";
			lastHealth = playerKillable.currentHitPoints;
			
		}
		
		// At Defence 20, maxHealth is 125, so the text turns red at 31 raw points or fewer.
		if (playerKillable.currentHitPoints <= (int)(maxHealth * 0.25f) && healthText.color != Color.red)
		{
			healthText.color = Color.red;
		}
		else if (playerKillable.currentHitPoints > (int)(maxHealth * 0.25f) && healthText.color == Color.red)
		{
			healthText.color = Color.white;
		}

		if (playerKillable.currentHitPoints == 0 && !gameOverPanel.activeSelf) 
		{
			gameOverPanel.SetActive(true);
			easyTouch.SetActive(false);
			easyTouchControllers.SetActive(false);
			inventory.SetActive(false);
			AdsManager.AdManager.DisplayVideo ();
		}
	}

	private void UpdateCorrectedHealth()
	{
		// correctedHealth must read the previous frame's shown value before the next line
		// recomputes it. At Defence 20, a shown 100 maps back to 125 raw points.
		correctedHealth = Mathf.Round((Mathf.Round(floatPresentedHealth/((100-defenceVariable.CurrentIntValue)/100f))));
		floatPresentedHealth = Mathf.Round((Mathf.Round(playerKillable.currentHitPoints*((100-defenceVariable.CurrentIntValue)/100f))));
		maxHealth = Mathf.Round(100/((100-defenceVariable.CurrentIntValue)/100f));
	}
}
