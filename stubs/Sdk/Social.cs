// Stand-in for UnityEngine.Social and UnityEngine.SocialPlatforms, working like the engine's local platform
// on a desktop: the local user signs in, reported scores (the best per leaderboard) are kept in memory and come
// back from LoadScores; answers come before the call returns.
// Test hooks: Social.PreloadScore(id, value), Social.PreloadAchievement(id, completed).
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Unity's TimeScope also has Today and Week, and its UserScope also has FriendsOnly; this stub
	/// defines only AllTime and Global.
	/// </summary>
	public enum TimeScope { AllTime }
	public enum UserScope { Global }

	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>
	/// Unity's IScore also gives leaderboardID, userID, rank, date and formattedValue; this stub
	/// gives only the value.
	/// </summary>
	public interface IScore { long value { get; } }

	public interface IAchievement
	{
		string id { get; }
		bool completed { get; }
	}

	public interface ILeaderboard
	{
		string id { get; set; }
		UserScope userScope { get; set; }
		TimeScope timeScope { get; set; }
		IScore localUserScore { get; }
		void LoadScores(Action<bool> callback);
	}
}

namespace UnityEngine
{
	public static class Social
	{
		private static readonly LocalUser user = new LocalUser();
		private static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		private static readonly List<Achievement> achievements = new List<Achievement>();

		public static ILocalUser localUser { get { return user; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			bool ok = user.authenticated;
			if (ok) Keep(board, score);
			if (callback != null) callback(ok);
		}

		public static void LoadAchievements(Action<IAchievement[]> callback)
		{
			IAchievement[] list = user.authenticated ? achievements.ToArray() : new IAchievement[0];
			if (callback != null) callback(list);
		}

		public static ILeaderboard CreateLeaderboard() { return new Leaderboard(); }

		public static void ShowAchievementsUI() { Debug.Log("[Social] achievements screen (" + achievements.Count + " achievements)"); }
		public static void ShowLeaderboardUI() { Debug.Log("[Social] leaderboards screen (" + scores.Count + " leaderboards)"); }

		// Test hooks.
		public static void PreloadScore(string leaderboardId, long value) { Keep(leaderboardId, value); }
		public static void PreloadAchievement(string id, bool completed)
		{
			achievements.RemoveAll(a => a.id == id);
			achievements.Add(new Achievement { id = id, completed = completed });
		}

		internal static void ResetStandIn()
		{
			scores.Clear(); achievements.Clear(); user.authenticated = false;
		}

		private static void Keep(string board, long value)
		{
			long old;
			if (!scores.TryGetValue(board, out old) || value > old) scores[board] = value;
		}

		private class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			public void Authenticate(Action<bool> callback)
			{
				authenticated = true;
				Debug.Log("[Social] local user signed in");
				if (callback != null) callback(authenticated);
			}
		}

		private class Score : IScore { public long value { get; set; } }

		private class Achievement : IAchievement
		{
			public string id { get; set; }
			public bool completed { get; set; }
		}

		// A board the user has no score on yet answers a score of 0.
		private class Leaderboard : ILeaderboard
		{
			public string id { get; set; }
			public UserScope userScope { get; set; }
			public TimeScope timeScope { get; set; }
			public IScore localUserScore { get; private set; }

			public void LoadScores(Action<bool> callback)
			{
				bool ok = user.authenticated && id != null;
				if (ok)
				{
					long v;
					scores.TryGetValue(id, out v);
					localUserScore = new Score { value = v };
				}
				if (callback != null) callback(ok);
			}
		}
	}
}
