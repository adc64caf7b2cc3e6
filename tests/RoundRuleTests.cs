/*
 * Checks the rules of a round inside the test process: red and green timing, the input block after
 * a loss, the point sweep, the taunt pool, the lose-screen offers and the energy countdown. Most
 * tests start from World.Game, some with saved key and value pairs. Driver.Seed fixes the random
 * draws, and Driver.Run or Engine.Frame steps time. Because the countdown test reads the wall
 * clock, it sleeps for real instead of stepping simulated time.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using StandIn;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

[Collection("engine")]
public class RoundRuleTests
{
	[Fact]
	public void RedComesAfterTheTimerAndLastsHalfASecondOrOneAndAHalf()
	{
		HashSet<double> reds = new HashSet<double>();
		// Across six seeds, red appears 1.45 to 1.65 s after start. Green then returns after a red
		// of either 0.5 or 1.5 s, and both lengths must occur.
		for (int seed = 1; seed <= 6; seed++)
		{
			World.Game();
			Driver.Seed(seed);
			World.Click("start_btn");
			float pressed = Time.time;
			Assert.True(World.RunUntilActive("red_btn", 2));
			Assert.InRange(Time.time - pressed, 1.45f, 1.65f);
			float red = Time.time;
			Assert.True(World.RunUntilActive("green_btn", 2));
			reds.Add(Math.Round(Time.time - red, 1));
		}
		Assert.Equal(new HashSet<double> { 0.5, 1.5 }, reds);
	}

	[Fact]
	public void AfterALossInputIsBlockedForASecond()
	{
		World.Game();
		World.LoseOnRed();
		GameObject loseScreen = ButtonPressLoseScreen.LoseScreen;

		// Clicking EvilClose straight after the loss does not bring up the lose screen. The same
		// click a second later does.
		World.Click("EvilClose");
		Assert.False(loseScreen.activeSelf);
		Driver.Run(1);
		World.Click("EvilClose");
		Assert.True(loseScreen.activeSelf);
	}

	[Fact]
	public void PointSweepEndsWhenASlowFrameStepsPastTheRow()
	{
		World.Game();
		World.Click("start_btn");
		// Twelve green presses bring the sweep to point 12, where GreenDot is still shown.
		for (int i = 0; i < 12; i++) World.Click("green_btn");
		Assert.NotNull(GameObject.Find("GreenDot"));
		// Frames of 0.1 s move the sweep 1.5 points each, from point 12 to 14.
		for (int i = 0; i < 9; i++) Engine.Frame(0.1f);
		// After nine 0.1 s frames the dot is gone, and a second later EvilLive reads 665.
		Assert.Null(GameObject.Find("GreenDot"));
		Driver.Run(1);
		Assert.Equal(665, gameGlobal.PlayerStat.EvilLive);
	}

	[Fact]
	public void TauntPartsFollowOnLaterLossesAndThePoolStartsAgainWhenUsedUp()
	{
		World.Fresh();
		gameGlobal.MessagesCount = 2;
		// The text splits on ';' and newlines into three taunts. Each literal backslash-n in the
		// source becomes a real line break.
		gameGlobal.PlayerStat.Messages = new TextAsset("Red \\n blood;Again\nC");
		gameGlobal.PlayerStat.MessLast = new TextAsset("X\nY");
		gameGlobal.PlayerStat.LoadPlayer();
		gameGlobal.PlayerStat.Player_Score = 10;
		World.Scene("taunts", () =>
		{
			StatusManager status = Build.Obj("StatusManager", 0, 0).AddComponent<StatusManager>();
			status.PushIconPub = Build.Obj("PushIcon", 0, 0);
			status.StopIconPub = Build.Obj("StopIcon", 0, 0);
			status.EvilIconPub = Build.Obj("EvilIcon", 0, 0);
			status.EvilSayIconPub = Build.Obj("EvilSayIcon", 0, 0);
			status.EvilSayTextPub = Build.Text("EvilSayText", string.Empty, 0, 0);
			status.StartButtPub = Build.Obj("start_btn", 0, 0);
		});

		// This seed draws the first open taunt every time.
		Driver.Seed(9);
		List<string> said = new List<string>();
		for (int i = 0; i < 4; i++)
		{
			StatusManager.ShowEvilText(0);
			said.Add(StatusManager.EvilSayText.text);
			// After the first taunt the Messages pref holds "1,0".
			if (i == 0) Assert.Equal("1,0", PlayerPrefs.GetString("Messages"));
		}
		// Four taunts walk through the three and start over. ShareMessage keeps the first taunt
		// with its line break removed.
		Assert.Equal(new[] { "Red \n blood", "Again", "C", "Red \n blood" }, said);
		Assert.Equal("Red  blood", gameGlobal.ShareMessage);

		// Passing 10, the score set earlier, draws the first MessLast line instead. Once TheEnd is
		// set, the fixed ending line replaces both pools.
		StatusManager.ShowEvilText(10);
		Assert.Equal("X", StatusManager.EvilSayText.text);
		gameGlobal.TheEnd = true;
		StatusManager.ShowEvilText(0);
		Assert.Equal("It’s Impossible! \n I'm Evil!", StatusManager.EvilSayText.text);
	}

	[Fact]
	public void LoseScreenOffersFollowTheirOrder()
	{
		World.Game();
		gameGlobal.PlayerStat.Player_Coins = 60;
		gameGlobal.PlayerStat.Player_Score = 10;
		// With 60 coins and a score of 10, the screen offers to start from this result, and the
		// money button buys.
		ButtonPressLoseScreen.ShowLoseScreen(10);
		Assert.Equal("start from \n this result?", ButtonPressLoseScreen.LoseScreenText.text);
		Assert.Equal("buybutt", ButtonPressLoseScreen.MoneyButt.GetComponent<ButtonSprite>().Eventname);

		// With no coins and no ad ready, the screen reports a bonus while lives are left.
		gameGlobal.PlayerStat.Player_Coins = 0;
		Advertisement.ready = false;
		ButtonPressLoseScreen.HideLoseScreen();
		ButtonPressLoseScreen.ShowLoseScreen(3);
		Assert.Equal("you have bonus!", ButtonPressLoseScreen.LoseScreenText.text);

		energyTime.livesLeft = 0;
		// With no lives left, eight seeds draw only the rate-us request or the next-bonus
		// countdown. The text is cut at ':' so the countdown's time does not matter.
		HashSet<string> offers = new HashSet<string>();
		for (int seed = 0; seed < 8; seed++)
		{
			Driver.Seed(seed);
			ButtonPressLoseScreen.HideLoseScreen();
			ButtonPressLoseScreen.ShowLoseScreen(3);
			offers.Add(ButtonPressLoseScreen.LoseScreenText.text.Split(':')[0]);
		}
		Assert.Equal(new HashSet<string> { "Evil expect that \n you'll give 5 stars!", "next bonus" }, offers);

		// Once the player has rated, the countdown is offered for every seed, and GameLanguage 1
		// prints it in Russian.
		gameGlobal.PlayerStat.RateUsBool = 1;
		gameGlobal.GameLanguage = 1;
		for (int seed = 0; seed < 4; seed++)
		{
			Driver.Seed(seed);
			ButtonPressLoseScreen.HideLoseScreen();
			ButtonPressLoseScreen.ShowLoseScreen(3);
			Assert.StartsWith("бонус через: ", ButtonPressLoseScreen.LoseScreenText.text);
		}
	}

	[Fact]
	public void RateUsOfferSavesTheChoiceOpensTheStoreAndReloads()
	{
		World.Game();
		Advertisement.ready = false;
		energyTime.livesLeft = 0;
		GameObject before = GameObject.Find("ButtonPress");
		// Shows the screen again with new seeds until the rate-us button comes up.
		for (int seed = 0; !ButtonPressLoseScreen.RateButt.activeSelf; seed++)
		{
			Driver.Seed(seed);
			ButtonPressLoseScreen.HideLoseScreen();
			ButtonPressLoseScreen.ShowLoseScreen(3);
		}

		// Clicking rate-us stores RateUsBool 1 on the player and in prefs and reloads, so
		// ButtonPress is a new object.
		World.Click("rateus_btn");
		Driver.Run(1);
		Assert.Equal(1, gameGlobal.PlayerStat.RateUsBool);
		Assert.Equal(1, PlayerPrefs.GetInt("RateUsBool"));
		Assert.NotSame(before, GameObject.Find("ButtonPress"));
	}

	[Fact]
	public void SkippedOrFailedVideoReloadsWithoutCoins()
	{
		foreach (ShowResult result in new[] { ShowResult.Skipped, ShowResult.Failed })
		{
			World.Game("Energy", "0", "EnergyLost", "0");
			gameGlobal.PlayerStat.Player_Coins = 10;
			GameObject before = GameObject.Find("ButtonPress");
			ButtonPressLoseScreen.ShowLoseScreen(3);
			// With no energy the money button offers a video. A skipped or failed result leaves
			// the coins at 10 and still reloads.
			Assert.Equal("video", ButtonPressLoseScreen.MoneyButt.GetComponent<ButtonSprite>().Eventname);

			Advertisement.nextResult = result;
			World.Click("money_btn");
			Driver.Run(1);
			Assert.Equal(10, gameGlobal.PlayerStat.Player_Coins);
			Assert.NotSame(before, GameObject.Find("ButtonPress"));
		}
	}

	[Fact]
	public void WaitingForTheBonusCountsDownUntilTheLifeIsBack()
	{
		// The saved time keeps whole seconds, so the life is lost between 117.5 and 118.5 s ago.
		string lost = DateTime.Now.AddSeconds(-117.5).ToString();
		World.Game("Energy", "0", "EnergyLost", "0", "RateUsBool", "1", "EnergyTime", lost);
		Advertisement.ready = false;
		ButtonPressLoseScreen.ShowLoseScreen(3);
		Driver.Frame();
		// About 2 s of the 120 s wait remain, so the countdown begins with 00:0.
		Assert.StartsWith("next bonus: 00:0", ButtonPressLoseScreen.LoseScreenText.text);
		Assert.Equal(0, energyTime.livesLeft);

		// Sleeps in real time until 120.2 s after the parsed loss time, because the countdown
		// reads the wall clock and not the simulated one.
		Thread.Sleep(Math.Max(0, (int)(DateTime.Parse(lost).AddSeconds(120.2) - DateTime.Now).TotalMilliseconds));
		Driver.Run(0.1f);
		Assert.Equal(1, energyTime.livesLeft);
		Assert.Equal("you have bonus!", ButtonPressLoseScreen.LoseScreenText.text);
	}

	[Fact]
	public void AnUnreadableSavedEnergyTimeGivesTheLostLifeBackOnTheFirstFrames()
	{
		// Standard error is captured so the test can check that nothing is written there while the
		// unreadable time is handled, the log prints over and the life comes back.
		TextWriter console = Console.Error;
		StringWriter errors = new StringWriter();
		Console.SetError(errors);
		string log;
		try
		{
			log = World.Log(() => World.Game("Energy", "0", "EnergyLost", "0", "EnergyTime", "unreadable"));
		}
		finally
		{
			Console.SetError(console);
		}
		Assert.Equal(1, energyTime.livesLeft);
		Assert.Contains("over", log.Split('\n'));
		Assert.Equal(string.Empty, errors.ToString());
	}
}
