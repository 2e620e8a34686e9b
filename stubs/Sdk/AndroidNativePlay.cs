// Stand-in for the Android Native plugin's Google Play Games services: sign-in (GooglePlayConnection,
// GooglePlusAPI), leaderboards and achievements (GooglePlayManager), saved games (GooglePlaySavedGamesManager)
// and the native dialog (AndroidMessage). Like a local platform: the player signs in, submitted scores (the best
// per leaderboard), unlocked achievements and saved snapshots are kept in memory and come back from the loads;
// each submission prints a line.
// Answers come through the static Actions before the call returns.
// Test hooks: GooglePlayConnection.RefuseConnection(bool), GooglePlayManager.PreloadScore(id, score),
// GooglePlayManager.PreloadAchievement(id, unlocked), GooglePlaySavedGamesManager.PreloadSnapshot(name, data, time),
// GooglePlaySavedGamesManager.PreloadConflict(name, data, time).
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

public class GooglePlayResult
{
	public bool isSuccess { get; private set; }
	public string message { get; private set; }
	internal GooglePlayResult(bool success, string message) { isSuccess = success; this.message = message; }
}

public class GooglePlayConnectionResult
{
	public bool IsSuccess { get; internal set; }
}

public class GooglePlayConnection : SA_Singleton<GooglePlayConnection>
{
	public static Action<GooglePlayConnectionResult> ActionConnectionResultReceived;
	internal static bool connected;
	private static bool refuse;

	// Test hook: while set, connect() fails.
	public static void RefuseConnection(bool r) { refuse = r; }

	public void connect()
	{
		connected = !refuse;
		Debug.Log(connected ? "[Google Play] player signed in" : "[Google Play] sign-in failed");
		GooglePlayConnectionResult r = new GooglePlayConnectionResult { IsSuccess = connected };
		if (ActionConnectionResultReceived != null) SdkAnswer.Run(() => ActionConnectionResultReceived(r));
	}

	internal static void ResetStandIn() { connected = refuse = false; }
}

public class GooglePlusAPI : SA_Singleton<GooglePlusAPI>
{
	public void ClearDefaultAccount()
	{
		GooglePlayConnection.connected = false;
		Debug.Log("[Google Play] player signed out");
	}
}

public class AndroidMessage
{
	private AndroidMessage() { }
	/// <summary>
	/// Only logs the title and text; no dialog is shown, whereas on a device the plugin opens a
	/// native Android dialog.
	/// </summary>
	public static AndroidMessage Create(string title, string message)
	{
		Debug.Log("[Android dialog] " + title + " " + message);
		return new AndroidMessage();
	}
}

public enum GPAchievementState { STATE_UNLOCKED, STATE_REVEALED }
public enum GPBoardTimeSpan { ALL_TIME }
public enum GPCollectionType { FRIENDS }

public class GPAchievement
{
	public string id { get; internal set; }
	public GPAchievementState state { get; internal set; }
}

public class GPScore
{
	public long score { get; internal set; }
}

public class GPLeaderBoard
{
	internal string id;
	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan span, GPCollectionType collection)
	{
		long v;
		GooglePlayManager.scores.TryGetValue(id, out v);
		return new GPScore { score = v };
	}
}

public class GooglePlayManager : SA_Singleton<GooglePlayManager>
{
	public static Action<GooglePlayResult> ActionLeaderboardsLoaded;
	public static Action<GooglePlayResult> ActionAchievementsLoaded;
	internal static readonly Dictionary<string, long> scores = new Dictionary<string, long>();
	private static readonly Dictionary<string, GPAchievement> unlocked = new Dictionary<string, GPAchievement>();

	public Dictionary<string, GPAchievement> achievements { get { return unlocked; } }

	// Test hooks.
	public static void PreloadScore(string leaderboardId, long score) { Keep(leaderboardId, score); }
	public static void PreloadAchievement(string id, bool isUnlocked)
	{
		unlocked[id] = new GPAchievement { id = id, state = isUnlocked ? GPAchievementState.STATE_UNLOCKED : GPAchievementState.STATE_REVEALED };
	}
	internal static void ResetStandIn() { scores.Clear(); unlocked.Clear(); }

	// Every board the game names exists; the player's score on one he never scored on is 0.
	public GPLeaderBoard GetLeaderBoard(string id) { return id != null ? new GPLeaderBoard { id = id } : null; }

	public GPAchievement GetAchievement(string id) { GPAchievement a; return unlocked.TryGetValue(id, out a) ? a : null; }

	public void LoadLeaderBoards() { Answer(ActionLeaderboardsLoaded); }
	public void LoadAchievements() { Answer(ActionAchievementsLoaded); }

	public void SubmitScoreById(string id, long score)
	{
		if (!GooglePlayConnection.connected) return;
		Keep(id, score);
		Debug.Log("[Google Play] score " + score + " submitted to " + id);
	}

	public void UnlockAchievementById(string id)
	{
		if (!GooglePlayConnection.connected) return;
		PreloadAchievement(id, true);
		Debug.Log("[Google Play] achievement " + id + " unlocked");
	}

	/// <summary>
	/// These three only log a line; no Google Play screen opens, unlike on a device, where they
	/// show the service's own achievements and leaderboard screens.
	/// </summary>
	public void ShowAchievementsUI() { Debug.Log("[Google Play] achievements screen (" + unlocked.Count + " achievements)"); }
	public void ShowLeaderBoardsUI() { Debug.Log("[Google Play] leaderboards screen (" + scores.Count + " leaderboards)"); }
	public void ShowLeaderBoardById(string id) { Debug.Log("[Google Play] leaderboard " + id + " screen"); }

	private static void Keep(string id, long score)
	{
		long old;
		if (!scores.TryGetValue(id, out old) || score > old) scores[id] = score;
	}

	private static void Answer(Action<GooglePlayResult> action)
	{
		bool ok = GooglePlayConnection.connected;
		if (action != null) SdkAnswer.Run(() => action(new GooglePlayResult(ok, ok ? "Loaded" : "Not signed in")));
	}
}

public class GP_SnapshotMeta
{
	public long LastModifiedTimestamp { get; internal set; }
}

public class GP_Snapshot
{
	public byte[] bytes { get; internal set; }
	public GP_SnapshotMeta meta { get; internal set; }

	internal GP_Snapshot(string data, long time)
	{
		bytes = Encoding.UTF8.GetBytes(data);
		meta = new GP_SnapshotMeta { LastModifiedTimestamp = time };
	}
}

public class GP_SpanshotLoadResult : GooglePlayResult
{
	public GP_Snapshot Snapshot { get; private set; }
	internal GP_SpanshotLoadResult(GP_Snapshot s, string message) : base(s != null, message) { Snapshot = s; }
}

public class GP_SnapshotConflict
{
	private readonly string name;
	private bool resolved;
	public GP_Snapshot Snapshot { get; private set; }
	public GP_Snapshot ConflictingSnapshot { get; private set; }

	internal GP_SnapshotConflict(string name, GP_Snapshot snapshot, GP_Snapshot conflicting)
	{
		this.name = name; Snapshot = snapshot; ConflictingSnapshot = conflicting;
	}

	// The chosen version becomes the saved one and is delivered as the load's answer.
	public void Resolve(GP_Snapshot chosen)
	{
		if (resolved) return;
		resolved = true;
		GooglePlaySavedGamesManager.snapshots[name] = chosen;
		GooglePlaySavedGamesManager.Loaded(chosen, "Conflict resolved");
	}
}

public class GooglePlaySavedGamesManager : SA_Singleton<GooglePlaySavedGamesManager>
{
	public static Action<GP_SpanshotLoadResult> ActionGameSaveLoaded;
	public static Action<GP_SnapshotConflict> ActionConflict;
	internal static readonly Dictionary<string, GP_Snapshot> snapshots = new Dictionary<string, GP_Snapshot>();
	private static readonly Dictionary<string, GP_Snapshot> conflicts = new Dictionary<string, GP_Snapshot>();

	// Test hooks: a saved snapshot, and another version of it that the next load of that name meets.
	public static void PreloadSnapshot(string name, string data, long lastModifiedTimestamp) { snapshots[name] = new GP_Snapshot(data, lastModifiedTimestamp); }
	public static void PreloadConflict(string name, string conflictingData, long lastModifiedTimestamp) { conflicts[name] = new GP_Snapshot(conflictingData, lastModifiedTimestamp); }
	internal static void ResetStandIn() { snapshots.Clear(); conflicts.Clear(); }

	/// <summary>
	/// coverImage and PlayedTime are ignored and the timestamp comes from the local clock, whereas
	/// Google Play saved games store the cover image and played time in the snapshot's metadata.
	/// </summary>
	public void CreateNewSnapshot(string name, string description, Texture2D coverImage, string spanshotData, long PlayedTime)
	{
		if (!GooglePlayConnection.connected) return;
		snapshots[name] = new GP_Snapshot(spanshotData, DateTimeOffset.UtcNow.ToUnixTimeMilliseconds());
		Debug.Log("[Google Play] snapshot " + name + " saved: " + description);
	}

	public void LoadSpanshotByName(string name)
	{
		GP_Snapshot s = null, other;
		if (GooglePlayConnection.connected) snapshots.TryGetValue(name, out s);
		if (s != null && conflicts.TryGetValue(name, out other))
		{
			conflicts.Remove(name);
			if (ActionConflict != null) { GP_SnapshotConflict c = new GP_SnapshotConflict(name, s, other); SdkAnswer.Run(() => ActionConflict(c)); return; }
		}
		Loaded(s, s != null ? "Loaded" : GooglePlayConnection.connected ? "Snapshot not found" : "Not signed in");
	}

	internal static void Loaded(GP_Snapshot s, string message)
	{
		if (ActionGameSaveLoaded != null) SdkAnswer.Run(() => ActionGameSaveLoaded(new GP_SpanshotLoadResult(s, message)));
	}
}
