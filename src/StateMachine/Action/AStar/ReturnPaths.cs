/*
 * Calls ReturnPaths on the active AstarPath instance once on entering the state, passing the
 * timeSlice parameter's current value.
 */
using System;
using UnityEngine;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Returns all paths in the return stack.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")]
	public class ReturnPaths : StateAction
	{
		/// <summary>
		/// When true, paths may be spread across several calls instead of all being returned in
		/// this one.
		/// </summary>
		[Tooltip("Do not return all paths at once if it takes a long time, instead return some and wait until the next call.")]
		public BoolParameter timeSlice;

		public override void OnEnter()
		{
			AstarPath.active.ReturnPaths(timeSlice.Value);
		}
	}
}
