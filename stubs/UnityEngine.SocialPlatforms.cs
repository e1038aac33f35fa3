// A stand-in for the platform's leaderboard service (Game Center or Google Play, not rebuilt): it says that the leaderboard was asked for.
using System;

namespace UnityEngine.SocialPlatforms
{
	public static class Social
	{
		public static void ShowLeaderboardUI()
		{
			Console.WriteLine("(leaderboard asked for)");
		}
	}
}
