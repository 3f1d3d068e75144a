using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- &lt;scene index&gt; [seconds] [step ...]
/// takes the steps in order: Object.Method clicks that button, a number runs that many seconds,
/// hold=Accelerator|Brake|none is the pedal held in a level, tilt=x the phone's sideways tilt,
/// picture=url the menu picture's address, key=int a value the device has saved. The scene loads at
/// the first click or number (a level runs its countdown out first). Then the seconds run, and the
/// level's result. What the screen shows is printed after each click and second.
/// </summary>
public static class Program
{
	public static int Main(string[] args)
	{
		int scene = args.Length > 0 ? int.Parse(args[0]) : 0;
		float seconds = args.Length > 1 ? Number(args[1]) : 10f;
		bool started = false;
		Host.Init();
		// Every run of the same command plays the same: the traffic and pickups fall alike.
		UnityEngine.Random.InitState(1);
		foreach (string step in args.Skip(2).Append(seconds.ToString(CultureInfo.InvariantCulture)))
		{
			if (Application.quitRequested) break;
			int eq = step.IndexOf('=');
			if (eq > 0)
			{
				string key = step.Substring(0, eq), value = step.Substring(eq + 1);
				if (key == "hold") Host.hold = value;
				else if (key == "tilt") Input.acceleration = new Vector3(Number(value), 0f, 0f);
				else if (key == "picture") Host.pictureUrl = value;
				else PlayerPrefs.SetInt(key, int.Parse(value));
				continue;
			}
			if (!started)
			{
				started = true;
				Engine.Load(scene);
				Host.Run(Time.deltaTime);
				// A level takes no input before its 3-2-Go countdown is over: the steps begin there.
				if (scene >= 11 && scene <= 52) Host.Run(2.1f);
			}
			float run;
			if (float.TryParse(step, NumberStyles.Float, CultureInfo.InvariantCulture, out run))
			{
				Host.Run(run);
				continue;
			}
			string refused = Host.Refused(step);
			Console.WriteLine(refused == null ? "clicked " + step : "refused " + step + ": " + refused);
			if (refused != null) continue;
			Host.Click(step);
			Host.Run(0.5f);
		}
		if (GameController.isLevelComplete) Console.WriteLine("Result: level complete");
		else if (GameController.isLevelFailed) Console.WriteLine("Result: level failed");
		if (Application.quitRequested) Console.WriteLine("Result: the game quit");
		Console.WriteLine(Engine.errors.Count + " exception(s) in the scripts");
		return Engine.errors.Count == 0 ? 0 : 1;
	}

	static float Number(string text)
	{
		return float.Parse(text, CultureInfo.InvariantCulture);
	}
}
