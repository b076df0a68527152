// Stand-in for the Play Games plug-in (PlayGameServices, GPGManager and their data classes). Sign-in,
// achievements and leaderboards are an online service and are not rebuilt: the local player's account
// is read from account.json beside the program, and events are raised at once on the caller's frame.
// It is not the plug-in's code.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;
using UnityEngine;

public class GPGAchievementMetadata
{
	public string name;
	public string achievementDescription;
	// 0 unlocked, 1 locked.
	public int state;
}

public class GPGScore
{
	public long rank;
	public string displayName;
	public string formattedScore;
	public long value;
}

public class GPGPlayerInfo
{
	public string name;
}

public enum GPGLeaderboardTimeScope { AllTime }

/// <summary>
/// Only authentication success, sign-out and the two score-load results are ever raised in this
/// stub. The plug-in also raises the other events when the service answers.
/// </summary>
public static class GPGManager
{
	public static event Action<string> authenticationSucceededEvent;
	public static event Action<string> authenticationFailedEvent;
	public static event Action licenseCheckFailedEvent;
	public static event Action userSignedOutEvent;

	public static event Action<string> reloadDataForKeyFailedEvent;
	public static event Action<string> reloadDataForKeySucceededEvent;
	public static event Action<string> loadCloudDataForKeyFailedEvent;
	public static event Action<int, string> loadCloudDataForKeySucceededEvent;
	public static event Action<string> updateCloudDataForKeyFailedEvent;
	public static event Action<int, string> updateCloudDataForKeySucceededEvent;
	public static event Action<string> clearCloudDataForKeyFailedEvent;
	public static event Action<string> clearCloudDataForKeySucceededEvent;
	public static event Action<string> deleteCloudDataForKeyFailedEvent;
	public static event Action<string> deleteCloudDataForKeySucceededEvent;

	public static event Action<string, string> unlockAchievementFailedEvent;
	public static event Action<string, bool> unlockAchievementSucceededEvent;
	public static event Action<string, string> incrementAchievementFailedEvent;
	public static event Action<string, bool> incrementAchievementSucceededEvent;
	public static event Action<string, string> revealAchievementFailedEvent;
	public static event Action<string> revealAchievementSucceededEvent;

	public static event Action<string, string> submitScoreFailedEvent;
	public static event Action<string, Dictionary<string, object>> submitScoreSucceededEvent;
	public static event Action<string, string> loadScoresFailedEvent;
	public static event Action<List<GPGScore>> loadScoresSucceededEvent;

	internal static void authenticationSucceeded(string playerName) { authenticationSucceededEvent?.Invoke(playerName); }
	internal static void userSignedOut() { userSignedOutEvent?.Invoke(); }
	internal static void loadScoresFailed(string leaderboardId, string error) { loadScoresFailedEvent?.Invoke(leaderboardId, error); }
	internal static void loadScoresSucceeded(List<GPGScore> scores) { loadScoresSucceededEvent?.Invoke(scores); }
}

public static class PlayGameServices
{
	class Account
	{
		public string name;
		public List<GPGAchievementMetadata> achievements;
		public List<GPGScore> scores;
		public List<string> circles;
	}

	static readonly JsonSerializerOptions jsonOptions = new JsonSerializerOptions { IncludeFields = true };
	static Account account;

	static Account Load()
	{
		return JsonSerializer.Deserialize<Account>(File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "account.json")), jsonOptions);
	}

	public static void authenticate()
	{
		account = Load();
		GPGManager.authenticationSucceeded(account.name);
	}

	public static void signOut()
	{
		account = null;
		GPGManager.userSignedOut();
	}

	public static bool isSignedIn() { return account != null; }

	public static GPGPlayerInfo getLocalPlayerInfo() { return new GPGPlayerInfo { name = account != null ? account.name : "" }; }

	public static List<GPGAchievementMetadata> getAllAchievementMetadata()
	{
		return account != null ? new List<GPGAchievementMetadata>(account.achievements) : new List<GPGAchievementMetadata>();
	}

	// Scores are ranked by value, highest first; each shows its value. A social load keeps only the
	// players in the local player's circles.
	public static void loadScoresForLeaderboard(string leaderboardId, GPGLeaderboardTimeScope timeScope, bool isSocial, bool personalWindow)
	{
		if (account == null)
		{
			GPGManager.loadScoresFailed(leaderboardId, "not signed in");
			return;
		}
		List<GPGScore> ranked = account.scores.Where(s => !isSocial || account.circles.Contains(s.displayName)).OrderByDescending(s => s.value)
			.Select((s, i) => new GPGScore { rank = i + 1, displayName = s.displayName, value = s.value, formattedScore = s.value.ToString() })
			.ToList();
		GPGManager.loadScoresSucceeded(ranked);
	}
}

namespace Prime31
{
	public static class Utils
	{
		// Writes the object's contents to the log.
		public static void logObject(object obj)
		{
			Debug.Log(JsonSerializer.Serialize(obj, new JsonSerializerOptions { IncludeFields = true }));
		}
	}
}
