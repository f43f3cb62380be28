/*
 * Calls BlockUntilPathQueueBlocked on the active AstarPath instance on state entry, so the state
 * waits there until that call returns.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Blocks until all pathfinding threads are paused and blocked.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class BlockUntilPathQueueBlocked : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.BlockUntilPathQueueBlocked();
		}
	}
}
