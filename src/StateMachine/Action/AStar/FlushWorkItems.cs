/*
 * Calls FlushWorkItems on the active AstarPath instance once on state entry, always passing the
 * fixed arguments true and false.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class FlushWorkItems : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.FlushWorkItems(true, false);
		}
	}
}
