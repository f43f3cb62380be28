/*
 * Calls FloodFill on the active AstarPath instance once on entering the state; the action has no
 * settings of its own.
 */
using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Floodfills all graphs and updates areas for every node.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class FloodFill : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.FloodFill();
		}
	}
}
