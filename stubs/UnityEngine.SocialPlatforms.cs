// A stand-in for Unity's Social API and the platform's leaderboard service behind it (Game Center or Google Play, not rebuilt): it says that the leaderboard was asked for.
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
