/*
 * Checks a target game object's current hit points, read from its Killable component, against an
 * int parameter using the selected comparer, and passes when the comparison holds.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using StateMachine;

namespace StateMachine.Condition
{
	[Serializable]
	[Info(category = "Parameter", description = "Compares two int values.", url = "")]
	public class CompareHealth : StateCondition
	{
		[Tooltip("First game object to test.")]
		[ObjectType(typeof(GameObject))]
		[RequiredField(DefaultReference.Owner)]
		public ObjectParameter gameObject;
		[Tooltip("Is the parameter greater or less?")]
		public FloatComparer comparer;
		[Tooltip("Value to test with.")]
		public IntParameter value;

		private int killableHealth;

		public override bool Validate() 
		{
			// Read again on every Validate call, so the condition tracks live health; the field
			// only keeps the most recent reading.
			killableHealth = (gameObject.Value as GameObject).GetComponent<Killable>().currentHitPoints;

			switch (comparer) 
			{
			// For example, with 40 hit points and a value of 50, Less returns true and Greater
			// false.
			case FloatComparer.Less: return killableHealth < value.Value;
			case FloatComparer.Greater: return killableHealth > value.Value;
			case FloatComparer.Equal: return killableHealth == value.Value;
			case FloatComparer.GreaterOrEqual: return killableHealth >= value.Value;
			case FloatComparer.LessOrEqual: return killableHealth <= value.Value;
			case FloatComparer.NotEqual: return killableHealth != value.Value;
			}
			
			// Any comparer outside these six cases makes the condition fail.
			return false;
		}
	}
}
