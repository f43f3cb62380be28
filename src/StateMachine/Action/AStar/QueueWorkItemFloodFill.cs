/*
 * Calls QueueWorkItemFloodFill on the active AstarPath instance once when the state is entered,
 * with no settings of its own.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Call during work items to queue a flood fill.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class QueueWorkItemFloodFill : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.QueueWorkItemFloodFill();
		}
	}
}
