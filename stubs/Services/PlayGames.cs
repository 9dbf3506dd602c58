// Stand-in for the Play Games sign-in and leaderboard service (GooglePlayGames): once activated it
// is the engine's social platform; signing in succeeds and reported scores are kept as the best per
// board, as on the engine's local platform. The leaderboard UI prints the board's score.
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : Local
	{
		public static PlayGamesPlatform Instance { get; private set; }

		/// <summary>Makes Play Games the active platform; an active one stays, signed in or not.</summary>
		public static PlayGamesPlatform Activate()
		{
			if (!(Social.Active is PlayGamesPlatform))
			{
				Instance = new PlayGamesPlatform();
				Social.Active = Instance;
			}
			return Instance;
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			long best;
			scores.TryGetValue(leaderboardId, out best);
			Debug.Log("Leaderboard " + leaderboardId + ": " + best);
		}
	}
}
