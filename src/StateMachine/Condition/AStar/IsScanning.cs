/*
 * Condition that passes when the active AstarPath's isScanning flag matches the equals parameter,
 * so setting equals to false tests that no scan is running.
 */
using System;

namespace StateMachine.Condition.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Checks if the active AstarPath is scanning.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#a44b1434adecf54cf9e59eba562b9950d")]
	public class IsScanning : StateCondition
	{
		[Tooltip("Does the result equals this condition.")]
		public BoolParameter equals;

		public override bool Validate()
		{
			return AstarPath.active.isScanning == equals.Value;
		}
	}
}
