using System;
using System.Collections.Generic;
using System.Linq;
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
	/// active object of that name. False when no such object is on screen.</summary>
	public static bool Click(string handler)
	{
		int dot = handler.LastIndexOf('.');
		GameObject go = GameObject.Find(handler.Substring(0, dot));
		if (go == null) return false;
		go.SendMessage(handler.Substring(dot + 1));
		return true;
	}

	/// <summary>What the screen shows: the active scene, the labels' texts and what OnGUI drew.</summary>
	public static string Screen()
	{
		Scene s = SceneManager.GetActiveScene();
		IEnumerable<string> labels = UnityEngine.Object.FindObjectsOfType<UILabel>()
			.Where(l => l.enabled && l.text.Trim() != "")
			.Select(l => l.name + "=\"" + l.text.Replace("\n", " ") + "\"");
		string text = "scene " + s.buildIndex + " \"" + s.name + "\": " + string.Join(", ", labels);
		if (GUI.drawn.Count > 0) text += " | GUI: " + string.Join(", ", GUI.drawn.Distinct());
		return text;
	}
}
