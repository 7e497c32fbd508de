/*
 * Seeds the host, registers the scenes built in code, shows the menu for one second, clicks two
 * menu buttons by sending OnMouseDown, then steps 20 seconds of game time at 30 frames a second.
 * Frames prints only what changes: the scene, the zombie count, and the UFO and alien counts, plus
 * the drawn screen each game second.
 */
using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// The host's part of the engine: loads the menu, clicks "new game" as the pointer would, then runs the arena
/// for a fixed stretch of game time and prints what a player would see.
/// </summary>
public static class Program
{
	const float Step = 1f / 30f;

	static void Frames(float seconds)
	{
		// UFO and alien counts start at -1, so the first frame with a GameController prints them
		// even when they are zero; zombies print only once one exists.
		int level = Application.loadedLevel, ufos = -1, aliens = -1, zombies = 0;
		// 20 seconds gives 600 frames; the loop ends early once the host reports a quit.
		for (int i = 1; i <= Math.Round(seconds / Step) && !Host.QuitCalled; i++)
		{
			Host.Frame(Step);
			if (Application.loadedLevel != level) Console.WriteLine("scene " + (level = Application.loadedLevel) + " loaded");
			GameObject gc = GameObject.Find("GameController");
			if (gc)
			{
				SmashTVGameController c = gc.GetComponent<SmashTVGameController>();
				int z = UnityEngine.Object.FindObjectsOfType(typeof(autoWalk)).Length;
				if (z != zombies) Console.WriteLine("t=" + Time.time.ToString("0.0") + "s zombies in the arena: " + (zombies = z));
				if (c.ufoCount != ufos || c.alienCount != aliens)
					Console.WriteLine("t=" + Time.time.ToString("0.0") + "s UFOs: " + (ufos = c.ufoCount) + ", aliens dropped: " + (aliens = c.alienCount));
			}
			// At 30 frames a second, this prints the screen once per game second.
			if (i % 30 == 0 && Host.Drawn.Count > 0) Console.WriteLine("t=" + Time.time.ToString("0.0") + "s screen: " + string.Join(" | ", Host.Drawn));
		}
	}

	static void Click(string button)
	{
		Console.WriteLine("click " + button);
		GameObject.Find(button).SendMessage("OnMouseDown");
	}

	public static void Main()
	{
		Host.Reset(7);
		Scenes.Register();
		Host.Load(0);
		Console.WriteLine("scene 0 loaded: the menu");
		Frames(1f);
		Console.WriteLine("shown: " + string.Join(", ", new[] { "MainTitle", "newGame", "continueGame", "VRMode" }.Where(n => GameObject.Find(n))));
		Click("Button0");
		Console.WriteLine("shown: " + string.Join(", ", new[] { "MainTitle", "newGame", "continueGame", "VRMode" }.Where(n => GameObject.Find(n))));
		Click("Button1");
		Frames(20f);
		Console.WriteLine("end of the run");
	}
}
