using UnityEngine;

public class UpdateDefence : MonoBehaviour {

	private UnityEngine.UI.Text defenceText;
	private int lastDefence;
	private InGameWorldVariable defenceVariable;
	
	void Start()
	{
		defenceVariable = WorldVariableTracker.GetWorldVariable ("Defence");
		defenceText = transform.GetChild(0).GetComponent<UnityEngine.UI.Text>();
		// With no "Defence" world variable the readout shows 0.
		if (defenceVariable != null) 
		{
			defenceText.text = defenceVariable.CurrentIntValue.ToString ();
			lastDefence = defenceVariable.CurrentIntValue;
		} 
		else 
		{
			defenceText.text = "0";
			lastDefence = 0;
		}
	}

	// Update is called once per frame
	void Update () 
	{
		// Text is rewritten only when the value changes, not every frame; without the variable it stays 0.
		if (defenceVariable != null && lastDefence != defenceVariable.CurrentIntValue) 
		{
			defenceText.text = defenceVariable.CurrentIntValue.ToString();
			lastDefence = defenceVariable.CurrentIntValue;
		}
	}
}
