/*
 * Calls QueueGraphUpdates on the active AstarPath instance once, each time the state is entered;
 * the action has no parameters.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Will apply queued graph updates as soon as possible, regardless of limitGraphUpdates.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class QueueGraphUpdates : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.QueueGraphUpdates();
		}
	}
}
