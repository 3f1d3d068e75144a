using System.Collections.Generic;
using System.Linq;
using Facebook.Unity;
using GoogleMobileAds.Api;
using UnityEngine;

public static partial class Host
{
	/// <summary>What the previous readout saw: each scene object shown or hidden, its sprite and picture,
	/// the sources playing, the animators' triggers, and how many ads, shares, invites, boards and scores.</summary>
	static Dictionary<object, string> seen = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
	static readonly Dictionary<object, int> triggered = new Dictionary<object, int>(ReferenceEqualityComparer.Instance);
	/// <summary>What OnGUI drew in any frame since the previous readout.</summary>
	static readonly HashSet<string> drawn = new HashSet<string>();
	static int ads, shares, invites, boards, scores;

	/// <summary>Takes the scene as built, before its scripts hide any object, as what the next readout
	/// compares with; an object seen once is looked at again though it or its root is hidden.</summary>
	static void Built()
	{
		seen = States();
	}

	/// <summary>What changed since the previous readout (or since the scene was built), spawned clones aside.</summary>
	static List<string> Changes()
	{
		List<string> changes = new List<string>();
		Dictionary<object, string> now = States();
		foreach (KeyValuePair<object, string> kv in now)
		{
			string before;
			// A state first seen counts for a source playing or a picture, and for an object shown under a
			// parent seen before.
			GameObject go = kv.Key as GameObject;
			bool fresh = go != null ? kv.Value == "shown" && (go.transform.parent == null || seen.ContainsKey(go.transform.parent.gameObject))
				: kv.Value.StartsWith("plays") || kv.Value.StartsWith("shows");
			if (seen.TryGetValue(kv.Key, out before) ? before != kv.Value : fresh) changes.Add(((Object)kv.Key).name + " " + kv.Value);
		}
		seen = now;
		foreach (Animator a in UnityEngine.Object.FindObjectsOfType<Animator>())
		{
			int before;
			triggered.TryGetValue(a, out before);
			changes.AddRange(a.triggers.Skip(before).Select(t => a.name + " trigger \"" + t + "\""));
			triggered[a] = a.triggers.Count;
		}
		if (Application.openedURL != null) changes.Add("opened URL " + Application.openedURL);
		Application.openedURL = null;
		if (drawn.Count > 0) changes.Add("GUI drew \"" + string.Join("\", \"", drawn) + "\"");
		drawn.Clear();
		changes.AddRange(InterstitialAd.shown.Skip(ads).Select(id => "interstitial ad " + id + " shown"));
		changes.AddRange(FB.shared.Skip(shares).Select(u => "Facebook share of " + u));
		changes.AddRange(FB.invited.Skip(invites).Select(u => "Facebook invite to " + u));
		if (Social.leaderboardsShown > boards) changes.Add("leaderboard shown");
		List<string> reported = Social.reportedScores.SelectMany(b => b.Value.Select(v => "score " + v + " reported to " + b.Key)).ToList();
		changes.AddRange(reported.Skip(scores));
		ads = InterstitialAd.shown.Count;
		shares = FB.shared.Count;
		invites = FB.invited.Count;
		boards = Social.leaderboardsShown;
		scores = reported.Count;
		return changes;
	}

	/// <summary>Each scene object shown or hidden with its sprite and picture, and each source playing.</summary>
	static Dictionary<object, string> States()
	{
		Dictionary<object, string> now = new Dictionary<object, string>(ReferenceEqualityComparer.Instance);
		IEnumerable<Transform> roots = UnityEngine.Object.FindObjectsOfType<Transform>()
			.Concat(seen.Keys.OfType<GameObject>().Where(g => g != null).Select(g => g.transform));
		foreach (Transform root in roots.Select(t => t.root).Distinct()) Look(root, now);
		foreach (AudioSource a in UnityEngine.Object.FindObjectsOfType<AudioSource>())
			if (a.clip != null) now[a] = a.isPlaying ? "plays \"" + a.clip.name + "\"" : "is silent";
		return now;
	}

	/// <summary>The state of an object and its children, hidden ones too, but not of spawned clones.</summary>
	static void Look(Transform t, Dictionary<object, string> now)
	{
		if (t.name.Contains("(Clone)")) return;
		now[t.gameObject] = t.gameObject.activeSelf ? "shown" : "hidden";
		UISprite sprite = t.GetComponent<UISprite>();
		if (sprite != null) now[sprite] = sprite.enabled ? "sprite \"" + sprite.spriteName + "\"" : "sprite hidden";
		SpriteRenderer image = t.GetComponent<SpriteRenderer>();
		if (image != null) now[image] = image.enabled && image.sprite != null ? "sprite \"" + image.sprite.name + "\"" : "sprite hidden";
		Renderer picture = t.GetComponent<Renderer>();
		Texture2D texture = picture != null ? picture.material.mainTexture as Texture2D : null;
		if (texture != null) now[picture.material] = "shows a picture of " + texture.bytes.Length + " bytes";
		foreach (Transform child in t) Look(child, now);
	}
}
