using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Each test starts the engine stand-in anew, with the example's scenes.
public abstract class SceneTest
{
	protected SceneTest()
	{
		Engine.Reset();
		Engine.random = new System.Random(1);
		Analytics.gua.hits.Clear();
		Screen.width = 1280;
		Screen.height = 720;
		Scenes.Register();
	}

	protected static void Frames(int count)
	{
		for (; count > 0; count--)
			Engine.Frame();
	}

	// The menu, loaded and started, as the game opens.
	protected static MainMenu Menu()
	{
		Application.LoadLevel("MainMenu");
		Frames(2);
		return Get<MainMenu>("MainMenu");
	}

	// From the menu, Survival, until the terrain is built.
	protected static void Game()
	{
		Menu().StartGameSurvival();
		Frames(3);
	}

	// Inactive objects too.
	protected static GameObject Named(string name) { return Engine.objects.First(o => o.name == name); }

	protected static T Get<T>(string name) { return Named(name).GetComponent<T>(); }

	protected static bool Hit(string screen) { return Analytics.gua.hits.Contains("v=1&t=screenview&cd=" + Uri.EscapeDataString(screen)); }

	protected static void NoException() { Assert.DoesNotContain(Engine.log, line => line.StartsWith("Exception")); }

	protected class Lowest : System.Random
	{
		public override int Next(int minValue, int maxValue) { return minValue; }
	}

	protected class Highest : System.Random
	{
		public override int Next(int minValue, int maxValue) { return maxValue - 1; }
	}
}
