// Stand-in for Google Play Games: no account; sign-in and scores answer false, the leaderboard
// UI shows nothing.
using System;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames.BasicApi
{
	public struct PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : LocalPlatform
	{
		public static bool DebugLogEnabled { get; set; }
		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration configuration) { }
		public static PlayGamesPlatform Activate()
		{
			var p = new PlayGamesPlatform();
			Social.Active = p;
			return p;
		}
		public string shownLeaderboard;
		public void ShowLeaderboardUI(string leaderboardId) { shownLeaderboard = leaderboardId; }
	}
}
