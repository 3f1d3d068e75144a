using System;
using UnityEngine;

/// <summary>
/// Leaderboard calls of the level panels, through Unity's Social API. Each call first signs the
/// local user in if needed and is dropped when sign-in fails.
/// </summary>
public static class _GoogleService
{
	/// <summary>
	/// Social.ShowLeaderboardUI takes no id and shows the game's leaderboards.
	/// </summary>
	public static void ShowLeaderBoard (string leaderboardId)
	{
		SignIn(() => Social.ShowLeaderboardUI());
	}

	public static void SubmitScore (int score, string leaderboardId)
	{
		SignIn(() => Social.ReportScore(score, leaderboardId, success => Debug.Log("Score " + score + " reported to " + leaderboardId + ": " + success)));
	}

	static void SignIn (Action then)
	{
		if (Social.localUser.authenticated)
		{
			then();
		}
		else
		{
			Social.localUser.Authenticate(success =>
			{
				if (success)
				{
					then();
				}
			});
		}
	}
}
