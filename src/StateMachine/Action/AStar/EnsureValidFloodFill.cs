using System;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "If a WorkItem needs to have a valid flood fill during execution, call this method to ensure there are no pending flood fills.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class EnsureValidFloodFill : StateAction
	{
		/// <summary>
		/// Runs once on entering the state and ensures there are no pending flood fills.
		/// </summary>
		public override void OnEnter()
		{
			AstarPath.active.EnsureValidFloodFill();
		}
	}
}
