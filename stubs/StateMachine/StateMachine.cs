// Stand-in for the state-machine host of the actions and conditions in src/StateMachine: the
// parameters, the inspector attributes, and StateMachineHost, a MonoBehaviour that runs its actions.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;

namespace StateMachine
{
	public class Parameter { }

	public class Parameter<T> : Parameter
	{
		public T Value;
	}

	public class IntParameter : Parameter<int> { }
	public class FloatParameter : Parameter<float> { }
	public class BoolParameter : Parameter<bool> { }
	public class StringParameter : Parameter<string> { }
	public class Vector3Parameter : Parameter<Vector3> { }
	public class ObjectParameter : Parameter<object> { }
	public class ListParameter : Parameter<List<object>> { }

	public enum DefaultReference { None, Owner }

	public enum FloatComparer { Less, Greater, Equal, GreaterOrEqual, LessOrEqual, NotEqual }

	public class InfoAttribute : Attribute
	{
		public string category, description, url;
	}

	public class RequiredFieldAttribute : Attribute
	{
		public readonly DefaultReference reference;

		public RequiredFieldAttribute(DefaultReference reference = DefaultReference.None) { this.reference = reference; }
	}

	public class ObjectTypeAttribute : Attribute
	{
		public ObjectTypeAttribute(Type type) { }
	}

	[AttributeUsage(AttributeTargets.Field, AllowMultiple = true)]
	public class CompoundAttribute : Attribute
	{
		public CompoundAttribute(object value, params string[] fields) { }
	}

	public class DefaultValueAttribute : Attribute
	{
		public readonly object value;

		public DefaultValueAttribute(object value) { this.value = value; }
	}

	public class TooltipAttribute : Attribute
	{
		public TooltipAttribute(string tooltip) { }
	}

	public class StateAction
	{
		public StateMachineHost stateMachine;
		public bool enabled = true;
		internal bool finished;

		public virtual void OnEnter() { }
		public virtual void OnUpdate() { }
		public void Finish() { finished = true; }
	}

	public class GameObjectAction : StateAction
	{
		[RequiredField(DefaultReference.Owner)]
		public ObjectParameter gameObject;
	}

	public abstract class StateCondition
	{
		public abstract bool Validate();
	}

	public class StateMachineHost : MonoBehaviour
	{
		public List<StateAction> actions = new List<StateAction>();

		public GameObject owner { get { return gameObject; } }

		void Start()
		{
			foreach (var action in actions)
				Enter(action);
		}

		void Update()
		{
			foreach (var action in actions)
				if (action.enabled && !action.finished)
					action.OnUpdate();
		}

		void SendEvent(string eventName) { Debug.Log("StateMachine event " + eventName); }

		// An unset parameter gets its [DefaultValue], or the owner where it is required to default to it.
		void Enter(StateAction action)
		{
			action.stateMachine = this;
			foreach (var field in action.GetType().GetFields())
			{
				if (!typeof(Parameter).IsAssignableFrom(field.FieldType) || field.GetValue(action) != null)
					continue;
				var parameter = Activator.CreateInstance(field.FieldType);
				var required = field.GetCustomAttribute<RequiredFieldAttribute>();
				var value = field.GetCustomAttribute<DefaultValueAttribute>()?.value
					?? (required != null && required.reference == DefaultReference.Owner ? owner : null);
				if (value != null)
					field.FieldType.GetField("Value").SetValue(parameter, value);
				field.SetValue(action, parameter);
			}
			action.OnEnter();
		}
	}
}
