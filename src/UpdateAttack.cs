/*
 * Copies newAttack into the child text and the Attack world variable only on frames where it
 * differs from lastAttack. If both start equal, nothing is written until newAttack changes.
 */
using UnityEngine;

public class UpdateAttack : MonoBehaviour {


	private UnityEngine.UI.Text attackText;
	public int newAttack;
	public int lastAttack;
	private InGameWorldVariable attackVariable;

	void Start()
	{
		attackVariable = WorldVariableTracker.GetWorldVariable ("Attack");
		attackText = transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
	}

	// Update is called once per frame
	void Update () 
	{
		if (newAttack != lastAttack) 
		{
			attackText.text = newAttack.ToString();
			lastAttack = newAttack;
			attackVariable.CurrentIntValue = newAttack;
		}
	}
}
