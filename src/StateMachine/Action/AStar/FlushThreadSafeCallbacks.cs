/*
 * Calls FlushThreadSafeCallbacks on the active AstarPath instance once on state entry; nothing is
 * configured or stored by the action.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Forces thread safe callbacks to run.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class FlushThreadSafeCallbacks : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.FlushThreadSafeCallbacks();
		}
	}
}
