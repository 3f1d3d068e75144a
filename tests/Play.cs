using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts a scene as the host does, from fresh PlayerPrefs and input.</summary>
static class Play
{
	public static void Scene(int index, params (string key, int value)[] prefs)
	{
		Host.Init();
		// The menu's picture comes from this machine, not the network.
		if (Host.pictureUrl == null) Host.pictureUrl = "file:///dev/null";
		PlayerPrefs.DeleteAll();
		foreach (var p in prefs) PlayerPrefs.SetInt(p.key, p.value);
		Input.touches = new Touch[0];
		Input.acceleration = Vector3.zero;
		Input.mouseHeld = false;
		foreach (KeyCode k in System.Enum.GetValues(typeof(KeyCode))) Input.SetKey(k, false);
		SystemInfo.supportsAccelerometer = true;
		Application.openedURL = null;
		Application.quitRequested = false;
		Random.InitState(1);
		Engine.errors.Clear();
		Engine.Load(index);
		Engine.Frame();
	}

	/// <summary>Starts a level and runs its 2 s countdown out.</summary>
	public static void Level(int index, params (string key, int value)[] prefs)
	{
		Scene(index, prefs);
		Engine.Run(2.1f);
		Assert.True(GameController.isStartNow);
	}

	public static GameObject Player() { return GameObject.FindWithTag("Player"); }

	public static int ActiveScene { get { return SceneManager.GetActiveScene().buildIndex; } }

	/// <summary>Clicks a wired handler ("Object.Method") and runs the frames that follow.</summary>
	public static void Click(string handler, float seconds = 0.1f)
	{
		Assert.True(Host.Click(handler), handler + " is not on screen");
		Engine.Run(seconds);
	}

	public static string Label(string name)
	{
		return GameObject.Find(name).GetComponent<UILabel>().text;
	}
}
