// The start: does the Unity player's part. It builds the scenes, starts one, and turns the user's
// commands on standard input into game time and taps. Run: dotnet run --project player [-- SCENE] [-screen-width N -screen-height N]
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = GameScenes.Preloader.ToString();
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "-screen-width") Screen.width = int.Parse(args[++i]);
			else if (args[i] == "-screen-height") Screen.height = int.Parse(args[++i]);
			else scene = args[i];
		}
		if (!Enum.IsDefined(typeof(GameScenes), scene))
		{
			Console.WriteLine(scene + " is not a scene: " + string.Join(", ", Enum.GetNames(typeof(GameScenes))));
			return 1;
		}
		Scenes.Register();
		EngineHost.Start(scene);
		string line;
		while ((line = Console.ReadLine()) != null && line.Trim() != "quit")
		{
			string[] words = line.Split(' ', 2, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
			string command = words.Length == 0 ? "" : words[0];
			if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) EngineHost.Step(seconds);
			else if (command == "tap" && words.Length == 2) EngineHost.Tap(words[1]);
			else if (line.Trim() == "look") Console.Write(EngineHost.Look());
			else if (line.Trim() == "pause") EngineHost.Pause(true);
			else if (line.Trim() == "resume") EngineHost.Pause(false);
			else EngineHost.Print("'" + line + "' is not a command: wait SECONDS, tap NAME, look, pause, resume or quit");
		}
		EngineHost.Quit();
		return 0;
	}
}
