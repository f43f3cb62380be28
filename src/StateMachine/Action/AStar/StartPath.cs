/*
 * Requests a path from a GameObject's Seeker to a destination when the state is entered. A missing
 * GameObject or Seeker disables the action with a warning and makes no request. The Seeker calls
 * OnPathComplete later, which stores the points and broadcasts the configured event name through
 * SendEvent. A failed path stores nothing and sends no event.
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
	public class StartPath : StateAction
	{
		[ObjectType(typeof(GameObject))]
		[RequiredField(DefaultReference.Owner)]
		[Tooltip("The GameObject to use.")]
		public ObjectParameter gameObject;

		[Tooltip("The destination point.")]
		public Vector3Parameter destination;

		[RequiredField]
		[Tooltip("Store the Vector path.")]
		public ListParameter storePath;

		[DefaultValue("OnPathComplete")]
		[Tooltip("OnPathComplete event.")]
		public StringParameter onPathComplete;

		private Seeker seeker;
		
		public override void OnEnter()
		{
			if(gameObject.Value == null){
				// Disabling the action keeps it from doing anything further in this state.
				enabled = false;
				Debug.LogWarning("GameObject paramter in action " + GetType() + " is null. If you assigned the parameter in the same state, create a new state, transition to it and execute this action. Action disabled!");
				return;
			}
			seeker = ((GameObject)(gameObject.Value)).GetComponent<Seeker>();
			
			if(seeker == null){
				enabled = false;
				Debug.LogWarning("Missing Component! " + GetType() + " requires the Seeker component on the GameObject. Action disabled! If you added the component in the same state, create a new state to run this action.");
				return;
			}
				
			// The path starts from the Seeker's current position, read at the moment the state is
			// entered.
			seeker.StartPath(seeker.transform.position, destination.Value, OnPathComplete);
		}


		protected virtual void OnPathComplete (Path p) {
			if (!p.error) {
				// Points are boxed to objects because storePath holds a list of objects.
				storePath.Value = p.vectorPath.ConvertAll(c => (object) c);
				GameObject go = (GameObject)gameObject.Value;
				// DontRequireReceiver means no error is raised when nothing on the hierarchy
				// handles SendEvent.
				go.BroadcastMessage("SendEvent", onPathComplete.Value, SendMessageOptions.DontRequireReceiver);
			}
		}
	}
}
