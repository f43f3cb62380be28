// Stand-in for the A* pathfinding engine: AstarPath logs each call it gets; with no graph to
// search, a path is the straight line from its start to its end; SimpleSmoothModifier smooths for real.
using System;
using System.Collections.Generic;
using UnityEngine;

public class AstarPath : MonoBehaviour
{
	public static AstarPath active;
	public bool isScanning;

	void Awake() { active = this; }

	static void Log(string call) { Debug.Log("AstarPath." + call); }

	public void ApplyLinks() { Log("ApplyLinks()"); }
	public void BlockUntilPathQueueBlocked() { Log("BlockUntilPathQueueBlocked()"); }
	public void EnsureValidFloodFill() { Log("EnsureValidFloodFill()"); }
	public void FloodFill() { Log("FloodFill()"); }
	public void FlushGraphUpdates() { Log("FlushGraphUpdates()"); }
	public void FlushThreadSafeCallbacks() { Log("FlushThreadSafeCallbacks()"); }
	public void FlushWorkItems(bool unblockOnComplete, bool block) { Log("FlushWorkItems(" + unblockOnComplete + ", " + block + ")"); }
	public void QueueGraphUpdates() { Log("QueueGraphUpdates()"); }
	public void QueueWorkItemFloodFill() { Log("QueueWorkItemFloodFill()"); }
	public void ReturnPaths(bool timeSlice) { Log("ReturnPaths(" + timeSlice + ")"); }
	public void UpdateGraphs(Bounds bounds, float delay) { Log("UpdateGraphs(" + bounds + ", " + delay + ")"); }
	public void VerifyIntegrity() { Log("VerifyIntegrity()"); }

	public void Scan()
	{
		isScanning = true;
		Log("Scan()");
		isScanning = false;
	}
}

namespace Pathfinding
{
	public delegate void OnPathDelegate(Path p);

	public class Path
	{
		public bool error;
		public List<Vector3> vectorPath;
	}

	public class RandomPath : Path
	{
		public Vector3 startPoint;

		// Ends at a random point on the start's level, length cost units away (1000 to a world unit).
		public static RandomPath Construct(Vector3 start, int length, OnPathDelegate callback)
		{
			double angle = Engine.random.NextDouble() * 2 * Math.PI;
			var end = start + new Vector3((float)Math.Cos(angle), 0, (float)Math.Sin(angle)) * (length / 1000f);
			return new RandomPath { startPoint = start, vectorPath = new List<Vector3> { start, end } };
		}
	}

	public class Seeker : MonoBehaviour
	{
		public void StartPath(Vector3 start, Vector3 end, OnPathDelegate callback)
		{
			StartPath(new Path { vectorPath = new List<Vector3> { start, end } }, callback);
		}

		public void StartPath(Path p, OnPathDelegate callback) { callback(p); }
	}

	public class SimpleSmoothModifier : MonoBehaviour
	{
		public enum SmoothType { Simple, Bezier, OffsetSimple, CurvedNonuniform }

		public SmoothType smoothType;
		public bool uniformLength;
		public float maxSegmentLength, strength, bezierTangentLength, offset;
		public int iterations, subdivisions;

		// Subdivides every segment, then pulls each inner point toward its neighbours' midpoint
		// by strength, iterations times; the two ends stay.
		public List<Vector3> SmoothSimple(List<Vector3> path)
		{
			var points = new List<Vector3> { path[0] };
			for (int i = 0; i + 1 < path.Count; i++)
			{
				int parts = uniformLength ? Math.Max(1, (int)Math.Ceiling(Vector3.Distance(path[i], path[i + 1]) / maxSegmentLength)) : 1 << subdivisions;
				for (int j = 1; j <= parts; j++)
					points.Add(path[i] + (path[i + 1] - path[i]) * ((float)j / parts));
			}
			for (int n = 0; n < iterations; n++)
			{
				var before = new List<Vector3>(points);
				for (int i = 1; i + 1 < points.Count; i++)
					points[i] = before[i] + ((before[i - 1] + before[i + 1]) * 0.5f - before[i]) * strength;
			}
			return points;
		}
	}
}
