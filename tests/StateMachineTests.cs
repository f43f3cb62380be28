/*
 * Tests state machine actions and conditions by hosting them on bare objects: Owner adds a
 * StateMachineHost holding the given actions, and Float and Vector wrap plain values in
 * parameters. Most tests run one or a few engine frames, then read the actions' output parameters,
 * the calls logged to Engine.log or the owner's position, while CompareHealth is validated
 * directly without a frame.
 */
using System.Collections.Generic;
using System.Linq;
using Pathfinding;
using StateMachine;
using StateMachine.Action;
using StateMachine.Action.AStar;
using StateMachine.Condition;
using StateMachine.Condition.AStar;
using UnityEngine;
using Xunit;

public class StateMachineTests : SceneTest
{
	static GameObject Owner(params StateAction[] actions)
	{
		var owner = new GameObject("Owner");
		// The expected log in the first test follows the order in which the actions are given
		// here.
		owner.AddComponent<StateMachineHost>().actions.AddRange(actions);
		return owner;
	}

	static FloatParameter Float(float value) { return new FloatParameter { Value = value }; }

	static Vector3Parameter Vector(float x, float y, float z) { return new Vector3Parameter { Value = new Vector3(x, y, z) }; }

	[Fact]
	public void TheGraphActionsReachAstarPathWithTheirArguments()
	{
		new GameObject("AstarPath").AddComponent<AstarPath>();
		Owner(new ApplyLinks(), new BlockUntilPathQueueBlocked(), new EnsureValidFloodFill(), new FloodFill(), new FlushGraphUpdates(), new FlushThreadSafeCallbacks(),
			new FlushWorkItems(), new QueueGraphUpdates(), new QueueWorkItemFloodFill(), new ReturnPaths { timeSlice = new BoolParameter { Value = true } }, new Scan(),
			new UpdateGraphs { center = Vector(1, 0, 1), size = Vector(10, 2, 10), delay = Float(0.5f) }, new VerifyIntegrity());
		// One frame runs each action; each must call AstarPath with its own arguments, for example
		// FlushWorkItems with (True, False) and UpdateGraphs with the bounds and the 0.5 delay
		// given.
		Engine.Frame();
		Assert.Equal(new[] { "ApplyLinks()", "BlockUntilPathQueueBlocked()", "EnsureValidFloodFill()", "FloodFill()", "FlushGraphUpdates()", "FlushThreadSafeCallbacks()",
			"FlushWorkItems(True, False)", "QueueGraphUpdates()", "QueueWorkItemFloodFill()", "ReturnPaths(True)", "Scan()",
			"UpdateGraphs(Center: (1, 0, 1), Size: (10, 2, 10), 0.5)", "VerifyIntegrity()" }.Select(call => "AstarPath." + call), Engine.log);
		// IsScanning compared with false must hold after that frame.
		Assert.True(new IsScanning { equals = new BoolParameter { Value = false } }.Validate());
	}

	[Fact]
	public void StartPathStoresThePathAndSendsItsEventOrIsDisabledWithoutASeeker()
	{
		var start = new StartPath { destination = Vector(4, 0, 0) };
		// Only the first owner gets a Seeker; the second action has none and must disable itself.
		Owner(start).AddComponent<Seeker>();
		var withoutSeeker = new StartPath();
		Owner(withoutSeeker);
		Engine.Frame();
		// The stored path must run straight from the origin to the destination (4, 0, 0).
		Assert.Equal(new object[] { Vector3.zero, new Vector3(4, 0, 0) }, start.storePath.Value);
		Assert.Contains("StateMachine event OnPathComplete", Engine.log);
		Assert.False(withoutSeeker.enabled);
	}

	[Fact]
	public void SmoothPathSubdividesAndSmoothsKeepingTheEnds()
	{
		var smooth = new SmoothPath { vectorPath = new ListParameter { Value = new List<object> { Vector3.zero, new Vector3(4, 0, 0), new Vector3(4, 0, 4) } } };
		Owner(smooth);
		Engine.Frame();
		var path = smooth.storePath.Value.Cast<Vector3>().ToList();
		// Three points must become five: the ends stay in place and the middle point is pulled
		// inside the corner at (4, 0, 0), giving x below 4 and z above 0.
		Assert.Equal(5, path.Count);
		Assert.True(path[0] == Vector3.zero && path[4] == new Vector3(4, 0, 4));
		Assert.True(path[2].x < 4 && path[2].z > 0);
		// No helper object named Smooth Path may be left in the scene afterwards.
		Assert.DoesNotContain(Engine.objects, o => o.name == "Smooth Path");
	}

	[Fact]
	public void MoveRandomWalksItsOwnerToTheEndOfARandomPath()
	{
		var move = new MoveRandom { repathRate = Float(100), speed = Float(10), rotation = Float(5), threshold = Float(0.5f) };
		var walker = Owner(move);
		walker.AddComponent<Seeker>();
		walker.AddComponent<CharacterController>();
		// Frames run until the last point is reached or five seconds of game time pass; the walker
		// must then stand 9.5 to 10 units from the origin.
		do
			Engine.Frame();
		while (!move.reachedLast.Value && Time.time < 5);
		Assert.True(move.reachedLast.Value);
		Assert.InRange(walker.transform.position.magnitude, 9.5f, 10f);
	}

	[Fact]
	public void SetHealthFollowsHitPointsOnlyEveryFrame()
	{
		var everyFrame = new SetHealth { everyFrame = true, parameter = new IntParameter() };
		var once = new SetHealth { parameter = new IntParameter() };
		var killable = Owner(everyFrame, once).AddComponent<Killable>();
		killable.currentHitPoints = 100;
		Engine.Frame();
		killable.currentHitPoints = 40;
		Engine.Frame();
		// The everyFrame action must follow the change to 40, while the other keeps the 100 it
		// read on the first frame.
		Assert.Equal((40, 100), (everyFrame.parameter.Value, once.parameter.Value));
	}

	/// <summary>
	/// Health is 40 in every case; a comparer value outside the enum must give false.
	/// </summary>
	[Theory]
	[InlineData(FloatComparer.Less, 41, true)]
	[InlineData(FloatComparer.Greater, 40, false)]
	[InlineData(FloatComparer.Equal, 40, true)]
	[InlineData(FloatComparer.GreaterOrEqual, 41, false)]
	[InlineData(FloatComparer.LessOrEqual, 40, true)]
	[InlineData(FloatComparer.NotEqual, 40, false)]
	[InlineData((FloatComparer)99, 40, false)]
	public void CompareHealthComparesCurrentHitPoints(FloatComparer comparer, int value, bool expected)
	{
		var holder = new GameObject("Holder");
		holder.AddComponent<Killable>().currentHitPoints = 40;
		var compare = new CompareHealth { gameObject = new ObjectParameter { Value = holder }, comparer = comparer, value = new IntParameter { Value = value } };
		Assert.Equal(expected, compare.Validate());
	}
}
