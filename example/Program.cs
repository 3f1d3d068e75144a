using System;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// The start: dotnet run --project example -- &lt;scene index&gt; [seconds] [Object.Method ...]
/// loads the scene, clicks the named handlers in order, holds the accelerator in a level, runs the frames
/// and prints once a second what the screen shows, then the level's result.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int scene = args.Length > 0 ? int.Parse(args[0]) : 0;
		float seconds = args.Length > 1 ? float.Parse(args[1], System.Globalization.CultureInfo.InvariantCulture) : 10f;
		Host.Init();
		Engine.Load(scene);
		Engine.Frame();
		for (int i = 2; i < args.Length; i++)
		{
			Console.WriteLine((Host.Click(args[i]) ? "clicked " : "not on screen: ") + args[i]);
			Engine.Run(0.5f);
		}
		for (int s = 1; s <= seconds && !Application.quitRequested; s++)
		{
			if (SceneManager.GetActiveScene().buildIndex >= 11 && SceneManager.GetActiveScene().buildIndex <= 52) Host.HoldAccelerator();
			Engine.Run(1f);
			Console.WriteLine("[" + s + " s] " + Host.Screen());
		}
		if (GameController.isLevelComplete) Console.WriteLine("Result: level complete");
		else if (GameController.isLevelFailed) Console.WriteLine("Result: level failed");
		if (Application.quitRequested) Console.WriteLine("Result: the game quit");
		Console.WriteLine(Engine.errors.Count + " exception(s) in the scripts");
		return Engine.errors.Count == 0 ? 0 : 1;
	}
}
