/*
 * Swaps the scene fog for a dense blue underwater fog while this object is below the Water
 * object's height. Once it rises above, it restores the fog settings captured in Start.
 */
using UnityEngine;

public class UnderwaterFog : MonoBehaviour {

	//Fog definitions
	private float underwaterLevel;
	private bool  defaultFog;
	private Color defaultFogColor;
	private float defaultFogDensity;
	private float defaultFogStartDistance;
	
	// Use this for initialization
	void Start () 
	{
		underwaterLevel = GameObject.Find ("Water").transform.position.y;
		defaultFog = RenderSettings.fog;
		defaultFogColor = RenderSettings.fogColor;
		defaultFogDensity = RenderSettings.fogDensity;
		defaultFogStartDistance = RenderSettings.fogStartDistance;

	}
	// Update is called once per frame
	void Update () 
	{
		if(transform.position.y < underwaterLevel)
		{
			RenderSettings.fog = true;
			RenderSettings.fogColor = new Color (0f, 0.4f, 0.7f, 0.6f);
			RenderSettings.fogDensity = 0.09f;
			RenderSettings.fogStartDistance = 3f;
		}
		
		else if(transform.position.y > underwaterLevel)
		{
			RenderSettings.fog = defaultFog;
			RenderSettings.fogColor = defaultFogColor;
			RenderSettings.fogDensity = defaultFogDensity;
			RenderSettings.fogStartDistance = defaultFogStartDistance;
		}
	}
}
