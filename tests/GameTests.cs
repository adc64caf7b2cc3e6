/*
 * Plays the whole game as a player would. Each test builds a Player, with or without saved
 * preferences, and runs a semicolon-separated script of waits, clicks, presses and show commands.
 * It then checks the lines of the returned log, their order and the preferences left behind. The
 * tests cover the comic and its skip, language, scoring and the evil's lives, taunt pools,
 * lose-screen offers and progress kept between launches.
 */
using System;
using System.IO;
using System.Linq;
using Xunit;

// The main game's jobs, each played through the start program as a player plays them.
public class LaunchTests
{
	/// <summary>
	/// Waits until the start screen is up, starts a round and presses the red button 1.7 s later,
	/// losing the round.
	/// </summary>
	const string Loss = "wait 2.5; click start_btn; wait 1.7; click red_btn";

	public static string[] Taunts(string file)
	{
		// Reads a taunt file under Application.dataPath/Texts and splits it into lines; the tests
		// match only the text before each line's first semicolon.
		return File.ReadAllText(Path.Combine(UnityEngine.Application.dataPath, "Texts", file + ".txt")).Split('\n');
	}

	[Fact]
	public void NewPlayerSeesTheComicAndASavedSkipOpensTheGame()
	{
		Player.InOrder(new Player().Play("wait 1"), "Scene loaded: preloader", "Scene loaded: comix");

		Player skipping = new Player("int ComixSkiper 2");
		// A saved skip count of 2 skips the comic and is saved back as 3, while 4 in the next
		// player comes back as 0.
		Player.InOrder(skipping.Play(Loss), "Scene loaded: preloader", "Scene loaded: preloader_uni", "Banner shown", "Scene loaded: game");
		Assert.Equal("3", skipping.Prefs()["ComixSkiper"]);

		Player wrapping = new Player("int ComixSkiper 4");
		wrapping.Play(Loss);
		Assert.Equal("0", wrapping.Prefs()["ComixSkiper"]);
	}

	[Fact]
	public void RussianMachineGetsTheRussianTauntsAndTexts()
	{
		// The ru_RU locale makes the game take its taunt from the Russian file and show the lose
		// screen in Russian.
		Player p = new Player("int ComixSkiper 1") { Lang = "ru_RU.UTF-8" };
		string run = p.Play(Loss + "; show EvilSayText; wait 1.1; click EvilClose; show LoseScreenText");

		string taunt = Player.Shown(run, "EvilSayText");
		Assert.Contains(Taunts("MessLastRus"), line => taunt.Contains("text=\"" + line.Split(';')[0] + "\""));
		Assert.Matches("text=\"(Посмотрите видео|Вы получили бонус)", Player.Shown(run, "LoseScreenText"));
	}
}

public class RoundTests
{
	/// <summary>
	/// Joins copies of a command with "; ", so Repeat("click green_btn", 3) gives three clicks in
	/// one script.
	/// </summary>
	public static string Repeat(string command, int times)
	{
		return string.Join("; ", Enumerable.Repeat(command, times));
	}

	[Fact]
	public void GreenPressesFillTheBarAndARedPressLosesHalfOfThem()
	{
		Player p = new Player("int ComixSkiper 1", "int HighScore 10");
		string run = p.Play("wait 2.5; click start_btn; show Counter; click green_btn; click green_btn; click green_btn; click green_btn; click green_btn; click green_btn; show Counter"
			+ "; wait 1.7; show red_btn; click red_btn; show minus(Clone); show record; wait 0.5");

		// The counter reads 1/10 before any press, so six green presses bring it to 7/10.
		Player.InOrder(run, "Counter active=yes text=\"1/10\"", "Counter active=yes text=\"7/10\"");
		Assert.Contains("active=yes", Player.Shown(run, "red_btn"));
		// The red press shows -3, while the record and the saved HighScore read 7, MaxRecord keeps
		// the earlier 10 and LoseTrying counts the one loss.
		Assert.Contains("text=\"-3\"", Player.Shown(run, "minus(Clone)"));
		Assert.Contains("text=\"7\"", Player.Shown(run, "record"));
		Assert.Contains("Analytics gameOver: MaxRecord=10, Result=7, Tryes=1", run);
		Assert.Contains("trace", run);
		Assert.Equal("7", p.Prefs()["HighScore"]);
		Assert.Equal("10", p.Prefs()["MaxRecord"]);
		Assert.Equal("1", p.Prefs()["LoseTrying"]);
	}

	[Fact]
	public void ThirteenPointsPastTheTargetCostTheEvilALife()
	{
		Player p = new Player("int ComixSkiper 1", "int HighScore 1");
		string run = p.Play("wait 2.5; click start_btn; " + Repeat("click green_btn", 14) + "; show record; wait 1.4; show EvilLiveText");

		// Counting from 1, fourteen presses give 15, and the evil's lives read 665, one below the
		// 666 that the last comic restores.
		Assert.Contains("text=\"15\"", Player.Shown(run, "record"));
		Assert.Contains("text=\"665\"", Player.Shown(run, "EvilLiveText"));
	}
}

public class ComicTests
{
	[Fact]
	public void ComicStepsOnTheClockThenOpensTheGame()
	{
		// The comic loads at about 0.3 s and its clock starts 2 s later.
		string run = new Player().Play("wait 1; show screen0; wait 5.8; show screen0; show screen1; wait 11.5; show EvilText; show screen5"
			+ "; wait 14; show EvilText; show screen12; wait 8.5", fast: false);

		// The expected lines follow the comic from its first screen and music, through the
		// captions on screens 5 and 12, to the game.
		Player.InOrder(run, "screen0 active=yes", "Sound: comix_music", "screen0 active=no", "screen1 active=yes",
			"EvilText active=yes text=\" Let's Play!\"", "screen5 active=yes",
			"EvilText active=yes text=\"When red \\n you dead!\"", "screen12 active=yes", "Scene loaded: preloader_uni", "Scene loaded: game");
	}

	[Fact]
	public void SkippingTheComicOpensTheGameAndCountsTheSkip()
	{
		Player p = new Player();
		string run = p.Play("wait 1; click skip_butt; wait 2; click start_btn; wait 1.7; click red_btn");

		Player.InOrder(run, "Scene loaded: comix", "Scene loaded: preloader_uni", "Scene loaded: game");
		// Skipping as a new player saves a skip count of 1.
		Assert.Equal("1", p.Prefs()["ComixSkiper"]);
	}
}

public class LastComicTests
{
	/// <summary>The evil's last life goes with a row of thirteen points; its close opens the last comic.</summary>
	const string ToLastComic = "wait 2.5; click start_btn; click green_btn; click green_btn; click green_btn; click green_btn; click green_btn; click green_btn"
		+ "; click green_btn; click green_btn; click green_btn; click green_btn; click green_btn; click green_btn; click green_btn; wait 2"
		+ "; show EvilSayText; wait 1.2; click EvilClose";

	[Fact]
	public void LastComicStepsOnTheClockThenResetsTheEvil()
	{
		// With one life left, the thirteen presses of ToLastComic end the evil; after the last
		// comic, EvilLive is back at 666 and HighScore at 0.
		Player p = new Player("int ComixSkiper 1", "int EvilLive 1", "int HighScore 1");
		// The last comic loads about 1.7 s after the close and its clock starts 2 s later.
		string run = p.Play(ToLastComic + "; wait 10.2; show last_screen1; wait 4.5; show EvilLastText; show last_screen2; wait 5; show RedLight; show last_screen3"
			+ "; wait 2.5; show KnockKnock; wait 6", fast: false);

		Player.InOrder(run, "EvilSayText active=yes text=\"It’s Impossible! \\n I'm Evil!\"", "Scene loaded: comix_fin", "last_screen1 active=yes",
			"EvilLastText active=no", "last_screen2 active=yes", "RedLight active=yes", "last_screen3 active=yes", "KnockKnock active=yes",
			"Scene loaded: preloader_uni", "Scene loaded: game");
		Assert.Equal("666", p.Prefs()["EvilLive"]);
		Assert.Equal("0", p.Prefs()["HighScore"]);
	}

	[Fact]
	public void SkippingTheLastComicResetsTheEvil()
	{
		Player p = new Player("int ComixSkiper 1", "int EvilLive 1", "int HighScore 1");
		string run = p.Play(ToLastComic + "; wait 2; click skip_butt; wait 2");

		// Skipping hides the banner before comix_fin and shows it again before the game.
		Player.InOrder(run, "Banner hidden", "Scene loaded: comix_fin", "Scene loaded: preloader_uni", "Banner shown", "Scene loaded: game");
		Assert.Equal("666", p.Prefs()["EvilLive"]);
		Assert.Equal("0", p.Prefs()["HighScore"]);
	}
}

public class LoseScreenTests
{
	/// <summary>
	/// Starts a round from the start screen, loses at the red button, closes the evil's dialog 1.1
	/// s later and reads the lose screen.
	/// </summary>
	const string Loss = "click start_btn; wait 1.7; click red_btn; wait 1.1; click EvilClose; show LoseScreenText";

	[Fact]
	public void TauntsComeFromThePoolOfTheLossAndAreMarked()
	{
		Player p = new Player("int ComixSkiper 1", "int HighScore 10");
		string run = p.Play("wait 2.5; click start_btn; click green_btn; wait 1.7; click red_btn; wait 1.1; show EvilSayText; click EvilClose; click restart_btn; show Counter; "
			+ RoundTests.Repeat("click green_btn", 9) + "; wait 1.7; click red_btn; show EvilSayText");

		Assert.Contains("text=\"0/9\"", Player.Shown(run, "Counter"));
		// lines[0] is the taunt after the first loss, one press in, and lines[1] the taunt after
		// the second loss, nine presses in; they come from Messages and MessLast.
		string[] lines = run.Split('\n').Where(l => l.StartsWith("EvilSayText")).ToArray();
		Assert.Contains(LaunchTests.Taunts("Messages"), line => lines[0].Contains("text=\"" + line.Split(';')[0] + "\""));
		Assert.Contains(LaunchTests.Taunts("MessLast"), line => lines[1].Contains("text=\"" + line.Split(';')[0] + "\""));
		// Assert.Single with a value checks that exactly one entry of each saved mark list is "1".
		Assert.Single(p.Prefs()["Messages"].Split(','), "1");
		Assert.Single(p.Prefs()["MessLast"].Split(','), "1");
	}

	[Fact]
	public void OffersFollowCoinsAndLivesAndPayOut()
	{
		Player p = new Player("int ComixSkiper 1");
		// With this seed the first offer is the free bonus; the lost life then makes it the video.
		string run = p.Play("wait 2.5; " + Loss + "; click money_btn; wait 1; " + Loss + "; click money_btn; wait 0.1; show LoseScreenText; show CoinsCount"
			+ "; click money_btn; show CoinsCount; show record; click green_btn; show record", seed: 2);

		// The free bonus costs a life and reloads the game. The video offer comes next, and then
		// the offer to go on from the round, which takes 50 coins (75 to 25) and keeps the record
		// of 1.
		Player.InOrder(run, "LoseScreenText active=yes text=\"you have bonus!\"", "LostLife", "Scene loaded: game",
			"LoseScreenText active=yes text=\"Watch the video \\n to get a reward!\"", "Unity ad shown (rewardedVideo): Finished",
			"LoseScreenText active=yes text=\"start from \\n this result?\"", "CoinsCount active=yes text=\"75\"", "CoinsCount active=yes text=\"25\"",
			"record active=yes text=\"1\"", "record active=yes text=\"2\"");
		Assert.Equal("25", p.Prefs()["Wallet"]);
		Assert.Equal("0", p.Prefs()["Energy"]);
	}
}

public class ProgressTests
{
	[Fact]
	public void LostLifeComesBackTwoMinutesAfterItsSavedLoss()
	{
		// With no lives left and a loss stamped one minute ago, a round gives no "over" line and
		// leaves the stamp alone; a stamp more than two minutes old gives the line within 2.5 s.
		Player p = new Player("int ComixSkiper 1", "int Energy 0", "int EnergyLost 0");
		string lost = p.Date(DateTime.Now.AddMinutes(-1));
		p.Save("EnergyTime", lost);
		string run = p.Play("wait 2.5; click start_btn; wait 1.7; click red_btn");
		Assert.DoesNotContain("over", run.Split('\n'));
		Assert.Equal(lost, p.Prefs()["EnergyTime"]);

		p.Save("EnergyTime", p.Date(DateTime.Now.AddMinutes(-2).AddSeconds(-1)));
		Assert.Contains("over", p.Play("wait 2.5").Split('\n'));
	}

	[Fact]
	public void SavedProgressIsReadBackAtTheNextLaunch()
	{
		Player p = new Player("int ComixSkiper 1", "int HighScore 3", "int Wallet 40", "int MaxRecord 9", "int EvilLive 600", "int LoseTrying 4", "int GameSound 0");
		// Three presses from the start value of 1 leave a record of 4 and add a loss to the 4
		// saved tries.
		p.Play("wait 2.5; click start_btn; click green_btn; click green_btn; click green_btn; wait 1.7; click red_btn");
		string run = p.Play("wait 2.5; show record; show CoinsCount; show EvilLiveText; press stop_btn; show record; release; click start_btn; wait 1.7; click red_btn");

		// Holding stop_btn shows the saved best of 9, and Tryes reaches 6 because the two losses
		// add to the saved 4.
		Player.InOrder(run, "record active=yes text=\"4\"", "CoinsCount active=yes text=\"40\"", "EvilLiveText active=yes text=\"600\"",
			"record active=yes text=\"9\"", "Analytics gameOver: MaxRecord=9, Result=4, Tryes=6");
		// GameSound 0 keeps every sound out of the log.
		Assert.DoesNotContain("Sound:", run);
	}
}
