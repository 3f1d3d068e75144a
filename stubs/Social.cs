// Stands in for Unity's Social API (UnityEngine.Social, UnityEngine.SocialPlatforms.ILocalUser) as a
// leaderboard service: the local user's sign-in succeeds; it keeps the scores reported per leaderboard id
// and counts the leaderboard UIs shown, both only once the user is signed in.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		public static readonly Dictionary<string, List<long>> reportedScores = new Dictionary<string, List<long>>();
		public static int leaderboardsShown;

		static readonly LocalUser user = new LocalUser();

		public static ILocalUser localUser
		{
			get { return user; }
		}

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated)
			{
				if (!reportedScores.ContainsKey(board))
				{
					reportedScores[board] = new List<long>();
				}
				reportedScores[board].Add(score);
			}
			callback(user.authenticated);
		}

		public static void ShowLeaderboardUI()
		{
			if (user.authenticated)
			{
				leaderboardsShown++;
			}
		}

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; private set; }

			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				callback(true);
			}
		}
	}
}
