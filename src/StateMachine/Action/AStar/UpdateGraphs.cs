/*
 * Builds a Bounds from the center and size parameters and asks the active AstarPath to update all
 * graphs inside it after the given delay.
 */
using System;
using UnityEngine;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Update all graphs within bounds after delay in seconds.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#ae4b513cddd594f1c359e4f0a3e79a8c6")] 
	public class UpdateGraphs : StateAction
	{
		[Tooltip("Center in worldspace.")]
		public Vector3Parameter center;

		[Tooltip("Size in Worldspace")]
		public Vector3Parameter size;

		[Tooltip("Delay")]
		public FloatParameter delay;

		public override void OnEnter()
		{
			// Size is the full extent: center (0,0,0) with size (10,2,10) covers x and z from -5
			// to 5.
			var bounds = new Bounds(center.Value, size.Value);
			AstarPath.active.UpdateGraphs(bounds, delay.Value);
		}
	}
}
