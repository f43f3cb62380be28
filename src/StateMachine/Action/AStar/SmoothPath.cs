/*
 * Smooths a list of points once on state entry and writes the result to storePath. A temporary
 * GameObject carrying a SimpleSmoothModifier is created, every tuning parameter is copied onto it,
 * and SmoothSimple runs on the input converted to Vector3. The smoothed points are boxed back into
 * objects and the temporary GameObject is destroyed, so the modifier exists only for this one
 * call.
 */
using System;
using System.Linq;
using Pathfinding;
using UnityEngine;

namespace StateMachine.Action.AStar
{
	[Serializable]
	[Info(category = "AStar",
	            description = "Smooths the vector path.",
	            url = "")]
	public class SmoothPath : StateAction
	{
		[RequiredField]
		[Tooltip("The vector path to use.")]
		public ListParameter vectorPath;

		/// <summary>
		/// Each attribute pairs a smoothing type with the names of the hidden fields that belong to
		/// it.
		/// </summary>
		[Compound(SimpleSmoothModifier.SmoothType.Simple, "uniformLength", "maxSegmentLength", "iterations", "strength")]
		[Compound(SimpleSmoothModifier.SmoothType.OffsetSimple, "iterations", "offset")]
		[Compound(SimpleSmoothModifier.SmoothType.Bezier, "subdivisions", "bezierTangentLength")]
		[Compound(SimpleSmoothModifier.SmoothType.CurvedNonuniform, "maxSegmentLength")]
		public SimpleSmoothModifier.SmoothType type;


		/// <summary>
		/// The fields from here on are hidden in the inspector and only listed through the Compound
		/// attributes on type.
		/// </summary>
		[DefaultValue(true)]
		[HideInInspector]
		[Tooltip("Toggle to divide all lines in equal length segments.")]
		public BoolParameter uniformLength;

		[DefaultValue(2f)]
		[Tooltip("The length of the segments in the smoothed path.")]
		[HideInInspector]
		public FloatParameter maxSegmentLength;

		[HideInInspector]
		[DefaultValue(2)]
		[Tooltip("Number of times to apply smoothing.")]
		public IntParameter iterations;

		[DefaultValue(0.5f)]
		[HideInInspector]
		[Tooltip("The strength of the smoothing. A value from 0 to 1 is recommended, but values larger than 1 works too.")]
		public FloatParameter strength;

		[DefaultValue(2)]
		[HideInInspector]
		[Tooltip("Number of times to subdivide when not using a uniform length.")]
		public IntParameter subdivisions;

		[Tooltip("Length factor of the bezier curves' tangents'.")]
		[HideInInspector]
		[DefaultValue(0.4f)]
		public FloatParameter bezierTangentLength;


		[HideInInspector]
		[Tooltip("Offset to apply in each smoothing iteration when using Offset Simple.")]
		[DefaultValue(0.2f)]
		public FloatParameter offset;


		[RequiredField]
		[Tooltip("Store the smoothed vector path.")]
		public ListParameter storePath;

		/// <summary>
		/// All settings are copied whatever type is chosen; fields unrelated to that type are still
		/// written to the modifier.
		/// </summary>
		public override void OnEnter()
		{
			var go = new GameObject("Smooth Path");
			var simpleSmoothModifier = go.AddComponent<SimpleSmoothModifier>();
			simpleSmoothModifier.smoothType = this.type;
			simpleSmoothModifier.uniformLength = this.uniformLength.Value;
			simpleSmoothModifier.maxSegmentLength = this.maxSegmentLength.Value;
			simpleSmoothModifier.iterations = this.iterations.Value;
			simpleSmoothModifier.strength = this.strength.Value;
			simpleSmoothModifier.subdivisions = this.subdivisions.Value;
			simpleSmoothModifier.bezierTangentLength = this.bezierTangentLength.Value;
			simpleSmoothModifier.offset = this.offset.Value;

			// Each element is unboxed to Vector3, so a list holding anything else throws
			// InvalidCastException; the result is boxed again because storePath holds objects.
			storePath.Value = simpleSmoothModifier.SmoothSimple(vectorPath.Value.ConvertAll(x => (Vector3) x)).ConvertAll(c => (object)c);
			// Unity's Destroy is deferred to the end of the frame, after the smoothing above has
			// already finished.
			UnityEngine.Object.Destroy(go);
		}
	}
}
