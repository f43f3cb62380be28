// Stand-in for the analytics service: no server is reached; each hit is built as its
// measurement-protocol parameters, logged, and kept in hits.
using System;
using System.Collections.Generic;
using UnityEngine;

public static class Analytics
{
	public static GoogleUniversalAnalytics gua = new GoogleUniversalAnalytics();
}

public class GoogleUniversalAnalytics
{
	public enum HitType { Event }

	public readonly List<string> hits = new List<string>();
	string hit;

	public void beginHit(HitType hitType) { hit = "v=1&t=" + hitType.ToString().ToLowerInvariant(); }

	void add(string key, string value) { hit += "&" + key + "=" + Uri.EscapeDataString(value); }

	public void addEventCategory(string category) { add("ec", category); }

	public void addEventLabel(string label) { add("el", label); }

	public void addSessionControl(bool start) { add("sc", start ? "start" : "end"); }

	public void sendHit()
	{
		Debug.Log("Analytics hit " + hit);
		hits.Add(hit);
	}

	public void sendAppScreenHit(string screenName)
	{
		hit = "v=1&t=screenview";
		add("cd", screenName);
		sendHit();
	}
}
