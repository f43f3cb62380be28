/*
 * Calls VerifyIntegrity on the active AstarPath instance once on entering the state; the action
 * has no parameters.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Does simple error checking.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class VerifyIntegrity : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.VerifyIntegrity();
		}
	}
}
