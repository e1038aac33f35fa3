using System;
using System.IO;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

// One class, so that no two tests share the stand-ins' static state at once.
public class JobTests
{
	private static string prefsPath;

	/// <summary>
	/// Seeds the prefs with key=value lines; the default empty text leaves every key unset.
	/// </summary>
	private static Player Start(string prefs = "")
	{
		// Kept in a static field so a test can build a second Player on the same file or read what
		// Save wrote.
		prefsPath = Path.GetTempFileName();
		File.WriteAllText(prefsPath, prefs);
		// Setting PlayerPrefs.path drops the cached values, so this file is read fresh.
		return new Player(prefsPath);
	}

	private static string Play(Player player, params string[] commands)
	{
		StringWriter output = new StringWriter();
		// A new writer per call, so text printed earlier, such as the constructor's first frame,
		// is left out.
		Console.SetOut(output);
		foreach (string command in commands)
			player.Command(command);
		return output.ToString();
	}

	/// <summary>
	/// Normal-shop prices come first and expensive-shop prices last, six each, which the tests
	/// slice with [..6] and [6..].
	/// </summary>
	private static int[] Prices(ClickerGame game)
	{
		return new[] { game.price, game.price2, game.price3, game.price4, game.price5, game.price6, game.price7, game.price8, game.price9, game.price10, game.price11, game.price12 };
	}

	[Fact]
	public void StartResumesSavedProgressWithUnsetPricesAtTheirBase()
	{
		ClickerGame game = Start("Yeets=50\nAmount=2\nTotalClicks=7\nHighscore=90\nPrice3=5000\n").game;
		Assert.Equal(new[] { 50, 2, 7, 90 }, new[] { game.click, game.amount, game.totalclicks, game.highscore1 });
		// Only Price3 was saved, at 5000, above its 4000 base; the unset prices read as 0 and show
		// at their bases.
		Assert.Equal(new[] { 200, 1000, 5000, 20000, 60000, 300000, 800000, 4000000, 10000000, 50000000, 120000000, 600000000 }, Prices(game));
	}

	[Fact]
	public void SavedPriceBelowItsBaseGoesToTheBaseWhileOneAboveStays()
	{
		// 199 is under the 200 base and becomes 200; 599999999 is one under 600000000 and becomes
		// the base.
		ClickerGame game = Start("Price=199\nPrice2=1001\nPrice12=599999999\n").game;
		Assert.Equal(new[] { 200, 1001, 600000000 }, new[] { game.price, game.price2, game.price12 });
	}

	[Fact]
	public void ClickAddsToScoreAndTotalPlaysTheSoundAndClosesTheMenu()
	{
		Player player = Start();
		// The menu is opened first, so the click's output can show it closed.
		Play(player, "press Menu");
		string output = Play(player, "click");
		Assert.Equal(new[] { 1, 1 }, new[] { player.game.click, player.game.totalclicks });
		Assert.Contains("(click sound played)", output);
		Assert.DoesNotContain("[Normal Shop]", output);
	}

	[Fact]
	public void EverySecondTheScoreGrowsByYps()
	{
		Player player = Start("Yeets=10\nAmount=4\n");
		// 10 saved, plus 4 for each of the 3 seconds, gives 22.
		Assert.Contains("Score: 22  YPS: 4", Play(player, "wait 3"));
	}

	[Fact]
	public void ScoreIsShownSavedAndResumedAfterQuitting()
	{
		Player player = Start();
		Assert.Contains("Score: 2  YPS: 0", Play(player, "click", "click"));
		PlayerPrefs.Save();
		// This Player reads the file that Save just wrote.
		Assert.Equal(2, new Player(prefsPath).game.click);
		Assert.Contains("Highscore=2", File.ReadAllText(prefsPath));
	}

	[Fact]
	public void LowerScoreLeavesTheHighscore()
	{
		Player player = Start("Yeets=5\nHighscore=100\n");
		Play(player, "click");
		PlayerPrefs.Save();
		Assert.Contains("Highscore=100", File.ReadAllText(prefsPath));
	}

	[Fact]
	public void MenuOpensAndCloses()
	{
		Player player = Start();
		Assert.Contains("[Menu]  [Normal Shop]  [Expensive Shop]  [HighScore]  [Leaderboard]  [Reset]", Play(player, "press Menu"));
		Assert.DoesNotContain("[Reset]", Play(player, "press Menu"));
	}

	[Fact]
	public void NormalShopSellsEachYpsAtItsPriceAndRaisesIt()
	{
		Player player = Start("Yeets=385201\n");
		// 385201 is one more than the six prices added up (385200), so the buys leave 1, and the
		// YPS add to 1+5+10+50+100+500 = 666.
		Assert.Contains("Shop  200  1000  4000  20000  60000  300000", Play(player, "press Menu", "press Normal Shop"));
		Play(player, "press +1 YPS", "press +5 YPS", "press +10 YPS", "press +50 YPS", "press +100 YPS", "press +500 YPS");
		Assert.Equal(new[] { 1, 666 }, new[] { player.game.click, player.game.amount });
		// Each price rises by 15%: 200 becomes 230.
		Assert.Equal(new[] { 230, 1150, 4600, 23000, 69000, 345000 }, Prices(player.game)[..6]);
	}

	[Fact]
	public void ExpensiveShopSellsEachYpsAtItsPriceAndRaisesIt()
	{
		// Exactly the sum of the six prices, so the score ends at 0.
		Player player = Start("Yeets=784800000\n");
		Assert.Contains("Shop  800000  4000000  10000000  50000000  120000000  600000000", Play(player, "press Menu", "press Expensive Shop"));
		Play(player, "press +1000 YPS", "press +5000 YPS", "press +10000 YPS", "press +50000 YPS", "press +100000 YPS", "press +500000 YPS");
		Assert.Equal(new[] { 0, 666000 }, new[] { player.game.click, player.game.amount });
		Assert.Equal(new[] { 920000, 4600000, 11500000, 57500000, 138000000, 690000000 }, Prices(player.game)[6..]);
	}

	[Fact]
	public void BuyWithoutEnoughSavedScoreBuysNothingAndClosesTheMenu()
	{
		// One short of the 200 price.
		Player player = Start("Yeets=199\n");
		Play(player, "press Menu", "press Normal Shop");
		Assert.DoesNotContain("[Normal Shop]", Play(player, "press +1 YPS"));
		Assert.Equal(new[] { 199, 0, 200 }, new[] { player.game.click, player.game.amount, player.game.price });
	}

	[Fact]
	public void HighScorePanelShowsTheSavedHighscore()
	{
		Player player = Start("Highscore=77\n");
		Assert.Contains("77  Highscore:", Play(player, "press Menu", "press HighScore"));
	}

	[Fact]
	public void LeaderboardIsAskedForOnceAPress()
	{
		Player player = Start();
		Play(player, "press Menu");
		// Draw clears the pending press once it matches, and Command clears it before the second
		// frame, so only one frame sees the press.
		Assert.Single(Regex.Matches(Play(player, "press Leaderboard"), "leaderboard asked for"));
	}

	[Fact]
	public void ResetYesTakesEverythingBackToZeroAndBase()
	{
		Player player = Start("Yeets=500\nAmount=3\nPrice=300\nPrice12=700000000\n");
		Assert.Contains("Are you sure you want to reset?  [Yes]  [No]", Play(player, "press Menu", "press Reset"));
		Assert.DoesNotContain("[Reset]", Play(player, "press Yes"));
		Assert.Equal(new[] { 0, 0, 200, 600000000 }, new[] { player.game.click, player.game.amount, player.game.price, player.game.price12 });
	}

	[Fact]
	public void ResetNoChangesNothing()
	{
		Player player = Start("Yeets=500\nAmount=3\n");
		Play(player, "press Menu", "press Reset");
		string output = Play(player, "press No");
		Assert.DoesNotContain("Are you sure", output);
		Assert.Contains("[Reset]", output);
		Assert.Equal(new[] { 500, 3 }, new[] { player.game.click, player.game.amount });
	}

	[Fact]
	public void PlatformCallbacksLogTheirSuccess()
	{
		Player player = Start();
		Assert.StartsWith("Success" + Environment.NewLine, Play(player, "send Success"));
		// The word after the method name is passed to it as a string.
		Assert.StartsWith("Activation Success.", Play(player, "send ProcessAuthentiation true"));
		Assert.DoesNotContain("Activation", Play(player, "send ProcessAuthentiation false"));
	}
}
