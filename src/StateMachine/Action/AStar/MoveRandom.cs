/*
 * Wanders a GameObject along random paths from its Seeker, driving a CharacterController. OnEnter
 * caches both components, and OnUpdate requests a new random path whenever repathTime has passed.
 * The Seeker delivers results to OnPathComplete, which replaces the shared path and resets
 * currentWaypoint. Each frame then steers toward the current waypoint, advances it within
 * threshold, and flags reachedLast near the final point.
 */
using System;
using Pathfinding;
using UnityEngine;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "",
	            url = "")]
	public class MoveRandom : StateAction
	{
		[Tooltip("The GameObject to use.")]
		[RequiredField(DefaultReference.Owner)]
		public ObjectParameter gameObject;

		[HideInInspector]
		public Vector3Parameter destination;

		[Tooltip("Repath rate")]
		public FloatParameter repathRate;

		[Tooltip("The speed to move with.")]
		public FloatParameter speed;

		[Tooltip("The angular speed.")]
		public FloatParameter rotation;

		[Tooltip("Path point distance to move to the next point.")]
		public FloatParameter threshold;

		[RequiredField]
		[Tooltip("Reached last point.")]
		public BoolParameter reachedLast;
    

		private Seeker seeker;
		private CharacterController characterController;
    
    
		/// <summary>
		/// Null until the first successful path arrives; OnUpdate does nothing until then.
		/// </summary>
		private Path path = null;
		private int currentWaypoint = 0;
		/// <summary>
		/// Time after which a new random path is requested; starting at 0 means the first update
		/// requests one.
		/// </summary>
		private float repathTime = 0;

		public override void OnEnter()
		{
			if (gameObject.Value == null)
			{
				// An empty parameter falls back to the state machine's owner, so the lookups below
				// always have a GameObject.
				gameObject.Value = stateMachine.owner;
			}
        
			seeker = ((GameObject)(gameObject.Value)).GetComponent<Seeker>();
			characterController = ((GameObject)(gameObject.Value)).GetComponent<CharacterController>();
		}

		public override void OnUpdate()
		{
			if (Time.time > this.repathTime){
				RandomPath randomPath = RandomPath.Construct(seeker.transform.position, 10000, OnPathComplete);
				// Only accepts a start point within 1.5 units of the seeker vertically: seeker y
				// 2, start y 3.2 passes, start y 4 fails.
				if((randomPath.startPoint.y >= seeker.transform.position.y && randomPath.startPoint.y <= seeker.transform.position.y + 1.5f)||
				   (randomPath.startPoint.y <= seeker.transform.position.y && randomPath.startPoint.y >= seeker.transform.position.y - 1.5f)){
					seeker.StartPath(randomPath, this.OnPathComplete);
					this.repathTime = Time.time + repathRate.Value;
				}
				else{
					// A rejected start leaves repathTime at the current time, so the next frame
					// tries again rather than waiting repathRate.
					this.repathTime = Time.time;
				}
			}
			
			if(path == null || path.vectorPath.Count <= currentWaypoint){
				return;
			}
			// Any drop of more than 3 units between consecutive points halts movement this frame:
			// y 5 then 1.5 gives 5 > 4.5.
			for (int i = 0; i < path.vectorPath.Count; i++)
			{
				if (i == path.vectorPath.Count - 1)
					break;
				if (path.vectorPath[i].y > path.vectorPath[i + 1].y + 3)
					return;
			}
        
			Vector3 dir = path.vectorPath[currentWaypoint] - seeker.transform.position;
			if (dir != Vector3.zero)
			{
				// Flattening the direction keeps the rotation upright, turning only around the
				// vertical axis.
				dir.y = 0;
				Quaternion newRota = Quaternion.LookRotation(dir);
				seeker.transform.rotation = Quaternion.Slerp(seeker.transform.rotation, newRota, Time.deltaTime * rotation.Value);
			}
        
			// A zero direction stays zero after normalizing, so the controller gets no horizontal
			// motion that frame.
			dir = dir.normalized;
			dir *= speed.Value;
			characterController.SimpleMove(dir);
			// An extra downward push of 15 units per second on top of SimpleMove.
			characterController.Move(Vector3.down * 15 * Time.deltaTime);
        
        
			if (Vector3.Distance(seeker.transform.position, path.vectorPath[currentWaypoint]) < threshold.Value)
			{
				currentWaypoint++;
			}
			
			if (Vector3.Distance(seeker.transform.position, path.vectorPath[path.vectorPath.Count - 1]) < threshold.Value)
			{
				// Only ever set to true here; nothing in this action sets it back to false.
				reachedLast.Value = true;
			}
		}
        
		/// <summary>
		/// Failed paths are ignored, keeping the previous path; waypoint 1 skips the first vector
		/// point.
		/// </summary>
		protected virtual void OnPathComplete (Path p) {
			if (!p.error) {
				path = p;
				currentWaypoint = 1;
			}
		}
	}
}
