// Stand-in for the game engine's Social API and its plain local platform, which is active until a
// sign-in service makes itself the active platform: signing in succeeds, reported scores are kept
// as the best per board.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine
{
	public static class Social
	{
		public static ISocialPlatform Active { get; set; } = new Local();

		public static ILocalUser localUser { get { return Active.localUser; } }

		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			Active.ReportScore(score, board, callback);
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
	}

	public class Local : ISocialPlatform, ILocalUser
	{
		/// <summary>The best score reported to each board.</summary>
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();

		public bool authenticated { get; private set; }

		public ILocalUser localUser { get { return this; } }

		public void Authenticate(Action<bool> callback)
		{
			authenticated = true;
			callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (!scores.TryGetValue(board, out long best) || score > best) scores[board] = score;
			callback(true);
		}
	}
}
