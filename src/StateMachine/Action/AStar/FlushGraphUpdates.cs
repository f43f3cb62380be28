/*
 * Calls FlushGraphUpdates on the active AstarPath instance once whenever the state is entered,
 * with no configurable parameters.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Forces graph updates to run.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class FlushGraphUpdates : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.FlushGraphUpdates();
		}
	}
}
