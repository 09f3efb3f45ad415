// Plays typed commands through the host as a player would; shared by the stage tests.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public static class Play
{
	public static GameObject Obj(string name) { return Engine.Objects.LastOrDefault(g => g.name == name); }

	public static string[] Taps(string name, int times) { return Enumerable.Repeat("tap " + name, times).ToArray(); }

	public static string Status(List<string> output) { return output[output.Count - 1]; }

	// A mouse press at a screen point, released the next frame.
	public static void Tap(float x, float y)
	{
		Engine.MousePosition = new Vector3(x, y, 0);
		Engine.MouseHeld = true;
		Engine.Frame();
		Engine.MouseHeld = false;
		Engine.Frame();
	}

	// Runs each line; a refused command or an exception the game threw fails the test.
	public static List<string> Run(Host h, params string[] lines)
	{
		List<string> all = new List<string>();
		foreach (string line in lines)
		{
			List<string> output = h.Run(line);
			foreach (string l in output)
				Assert.False(l.StartsWith("? ") || l.StartsWith("! ") || l.Contains("Exception"), line + " -> " + l);
			all.AddRange(output);
		}
		return all;
	}

	// A stage from its start, the intro waited out.
	public static Host Stage(string scene)
	{
		Host h = new Host();
		h.Start(scene);
		Run(h, "wait 3.5");
		return h;
	}

	// Taps through the open text and closes it.
	public static List<string> Read(Host h)
	{
		List<string> output = Run(h, "wait 0.1");
		for (int i = 0; i < 20 && Status(output).Contains("[tap]"); i++) output = Run(h, "press PreTapBtn");
		return Run(h, "press PreBackBtn");
	}

	// The stage's clear text read and closed, the clear button pressed: the clear is saved.
	public static void Cleared(Host h, int stage)
	{
		Read(h);
		Assert.Contains(" | clear", Status(Run(h, "wait 1")));
		Run(h, "press GoClear", "wait 0.5");
		Assert.Equal("Clear", PlayerPrefs.GetString("ClearStage" + stage));
		Assert.Contains("clearstage=" + stage, GameServer.PostedLogs);
	}
}
