// The start: plays the engine's part for the game's first scene. It points the engine at the
// Resources folder and the PlayerPrefs file, puts GameInitializator and GameController on one
// object as the first scene holds them, and runs the frame loop for the seconds given on the
// command line (or until Application.Quit). The game's log goes to the console.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

static class Program
{
	static int Main(string[] args)
	{
		float seconds = args.Length > 0 ? float.Parse(args[0], CultureInfo.InvariantCulture) : 10f;
		string saveFolder = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "save");
		Directory.CreateDirectory(saveFolder);
		Engine.ResourcesFolder = Path.Combine(AppContext.BaseDirectory, "Resources");
		Engine.PlayerPrefsFile = Path.Combine(saveFolder, "playerprefs.json");

		GameObject first = new GameObject("GameController");
		first.AddComponent<GameInitializator>();
		first.AddComponent<GameController>();

		while (Time.realtimeSinceStartup < seconds && !Engine.QuitRequested)
		{
			Engine.RunFrame();
		}
		PlayerPrefs.Save();
		Console.WriteLine("Stopped after " + Time.realtimeSinceStartup.ToString("0.0", CultureInfo.InvariantCulture) + " s.");
		return 0;
	}
}
