/*
 * Calls ApplyLinks on the active AstarPath instance once, each time the state is entered; the
 * action has no parameters.
 */
using System;
using UnityEngine;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Applies links to the scanned graphs.",
	            url = "http://arongranberg.com/astar/docs/class_astar_path.php#a38640086da775ea2217cc45d0a08e305")]
	public class ApplyLinks : StateAction
	{
		public override void OnEnter()
		{
			AstarPath.active.ApplyLinks();
		}
	}
}
