// Stand-in for the health and world-variable kit: a Killable's hit points, and the world variables
// that a scene declares as objects of that name holding an InGameWorldVariable.
using UnityEngine;

public class Killable : MonoBehaviour
{
	public int currentHitPoints;
}

public class InGameWorldVariable : MonoBehaviour
{
	public int CurrentIntValue { get; set; }
}

public static class WorldVariableTracker
{
	public static InGameWorldVariable GetWorldVariable(string name)
	{
		var holder = GameObject.Find(name);
		return holder == null ? null : holder.GetComponent<InGameWorldVariable>();
	}
}
