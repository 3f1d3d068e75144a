using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Unity's part of the game: the build list, the prefabs the scripts load from Resources, one builder per
/// kind of scene (run on sceneLoaded, as Unity would load the scene's objects), NGUI's click routing and a
/// readout of what the screen shows.
/// </summary>
public static partial class Host
{
	static bool ready;

	/// <summary>Sets the build list, registers the Resources prefabs and starts building scenes on load.</summary>
	public static void Init()
	{
		if (ready) return;
		ready = true;
		List<string> names = new List<string> { "MainMenu", "Garage", "CharacterSelect", "GameMode", "Leagues", "EndlessPage",
			"Career", "RegionalChamp", "SuperCross", "SuperFinal", "SpinWheel", "Endless", "TimeAttack" };
		for (int i = 1; i <= 40; i++) names.Add(i.ToString());
		names.Add("SpinWheelLevel");
		Engine.buildList = names.ToArray();
		RegisterTraffic();
		SceneManager.sceneLoaded += Build;
	}

	static void Build(Scene scene, LoadSceneMode mode)
	{
		int i = scene.buildIndex;
		if (i == 0) BuildMainMenu();
		else if (i == 1) BuildGarage();
		else if (i == 2) BuildCharacterSelect();
		else if (i == 3) BuildModePage();
		else if (i == 4) BuildLeaguesPage();
		else if (i == 5) BuildEndlessPage();
		else if (i >= 6 && i <= 9) BuildLeagueList(i);
		else if (i == 10) BuildSpinWheel();
		else if (i >= 11 && i <= 52) BuildLevel(i);
		else if (i == 53) BuildSpinAfterLevel();
		Built();
	}

	/// <summary>A named, active object, under parent when given.</summary>
	public static GameObject Make(string name, GameObject parent = null, string tag = null)
	{
		GameObject go = new GameObject(name);
		if (parent != null) go.transform.SetParent(parent.transform, false);
		if (tag != null) go.tag = tag;
		return go;
	}

	/// <summary>A named object with one component, which is returned for its Inspector values.</summary>
	public static T Make<T>(string name, GameObject parent = null, string tag = null) where T : Component, new()
	{
		return Make(name, parent, tag).AddComponent<T>();
	}

	/// <summary>A label with its text.</summary>
	public static UILabel Label(string name, GameObject parent = null, string text = "")
	{
		UILabel label = Make<UILabel>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>NGUI's click: "Object.Method" calls the handler the scene wires to that button, on the
	/// active object of that name. False when the click is refused (see Refused).</summary>
	public static bool Click(string handler)
	{
		if (Refused(handler) != null) return false;
		int dot = handler.LastIndexOf('.');
		GameObject.Find(handler.Substring(0, dot)).SendMessage(handler.Substring(dot + 1));
		return true;
	}

	/// <summary>Why NGUI would not pass a click on to that handler, or null: the object is not on screen,
	/// its collider is off, or none of its scripts has the handler.</summary>
	public static string Refused(string handler)
	{
		int dot = handler.LastIndexOf('.');
		GameObject go = dot > 0 ? GameObject.Find(handler.Substring(0, dot)) : null;
		if (go == null) return "no such object on screen";
		if (!OnScreen(go.transform)) return "its panel is off screen";
		Collider box = go.GetComponent<Collider>();
		if (box != null && !box.enabled) return "its collider is off";
		string method = handler.Substring(dot + 1);
		if (!go.GetComponents<MonoBehaviour>().Any(m => m.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Any(mi => mi.Name == method)))
			return "none of its scripts has " + method;
		return null;
	}

	/// <summary>The UI is laid out in pixels from the screen's centre: a panel slid out of that box is off screen.</summary>
	static bool OnScreen(Transform t)
	{
		Vector3 p = t.position;
		return Math.Abs(p.x) < UnityEngine.Screen.width / 2f && Math.Abs(p.y) < UnityEngine.Screen.height / 2f;
	}

	/// <summary>The pedal the rider's finger holds in a level: Accelerator, Brake or none.</summary>
	public static string hold = "Accelerator";

	/// <summary>Runs the frames for the given seconds, the finger on the held pedal, and prints the screen
	/// after each second and at the end.</summary>
	public static void Run(float seconds)
	{
		int frames = (int)Math.Round(seconds / Time.deltaTime), second = (int)Math.Round(1f / Time.deltaTime);
		for (int f = 1; f <= frames && !Application.quitRequested; f++)
		{
			Hold(hold);
			Engine.Frame();
			drawn.UnionWith(GUI.drawn);
			if (f % second == 0 || f == frames) Console.WriteLine(Screen());
		}
	}

	/// <summary>What the screen shows: the time, the active scene and the labels on screen, then what
	/// changed since the previous readout.</summary>
	public static string Screen()
	{
		Scene s = SceneManager.GetActiveScene();
		IEnumerable<string> labels = UnityEngine.Object.FindObjectsOfType<UILabel>()
			.Where(l => l.enabled && l.text.Trim() != "" && OnScreen(l.transform))
			.Select(l => l.name + "=\"" + l.text.Replace("\n", " ") + "\"");
		string text = "[" + Time.time.ToString("0.0", CultureInfo.InvariantCulture) + " s] scene " + s.buildIndex + " \"" + s.name + "\": " + string.Join(", ", labels);
		List<string> changes = Changes();
		return changes.Count == 0 ? text : text + " | " + string.Join("; ", changes);
	}
}
