/*
 * Each test builds a Player from saved settings, runs a semicolon-separated script of waits,
 * clicks, presses and shows, and gets back the game's log as one string. Player.InOrder then
 * checks that the expected entries appear in that order.
 */
using Xunit;

// The game's ads, sharing, record button and test menu, played through the start program.
public class AdsTests
{
	const string Loss = "wait 1.7; click red_btn; wait 1.1; click EvilClose; wait 1.5";

	[Fact]
	public void EveryFifthCloseShowsTheInterstitialAndTheBannerLivesUntilQuit()
	{
		Player p = new Player("int ComixSkiper 1");
		// The first loss plus nine repeated rounds make ten EvilClose clicks, which is enough to
		// pass the fifth close named in the test.
		string run = p.Play("wait 2.5; click start_btn; " + Loss + "; " + RoundTests.Repeat("click restart_btn; click green_btn; " + Loss, 9) + "; quit");

		Player.InOrder(run, "Banner loaded and shown", "Scene loaded: preloader_uni", "Banner shown", "Scene loaded: game",
			"Chartboost interstitial cached", "Analytics CBInterName: CBInter=5", "Chartboost interstitial shown", "Chartboost interstitial cached", "Banner destroyed");
		// On this path no Unity ad is reported to analytics; only the Chartboost interstitial is.
		Assert.DoesNotContain("AdvUnName", run);
	}
}

public class SharingTests
{
	[Fact]
	public void SharesCarryTheTauntAndTheVKDialogHoldsTheGameUntilAnswered()
	{
		Player p = new Player("int ComixSkiper 1", "int HighScore 3", "int MaxRecord 9");
		string run = p.Play("wait 2.5; click start_btn; click green_btn; click green_btn; wait 1.7; click red_btn; show EvilSayText; wait 1.1; click sharefb_butt"
			+ "; click sharevk_butt; click EvilClose; show LoseScreen; click closeVK_butt; click sharevk_butt; click postVK_butt; click EvilClose; show LoseScreen");

		// The shown line carries text="..."; splitting on quotes takes that text, and dropping the
		// escaped newlines makes it match the one-line analytics and post entries.
		string taunt = Player.Shown(run, "EvilSayText").Split('"')[1].Replace("\\n", "");
		// While the VK dialog is open the lose screen is hidden, and it comes back only after the
		// post.
		Player.InOrder(run, "Analytics FBPost: FBPost=" + taunt, "Share intent: Red is Death | " + Scenes.StoreLink + " | TextureForPost | facebook.katana",
			"VK post dialog opened", "LoseScreen active=no", "VK post dialog closed", "VK post dialog opened", "Analytics VKPost: VKPost=" + taunt,
			"VK wall post: " + taunt, "LoseScreen active=yes");
	}

	[Fact]
	public void RecordButtonShowsTheBestWhileHeld()
	{
		Player p = new Player("int ComixSkiper 1", "int HighScore 3", "int MaxRecord 9");
		// While the button is held the labels read MAX and the MaxRecord value 9; after release
		// they go back to TOP and the HighScore value 3.
		string run = p.Play("wait 2.5; press stop_btn; show RecordText; show record; release; wait 0.1; show RecordText; show record");

		Player.InOrder(run, "Sound: butt_selected", "RecordText active=yes text=\"MAX:\"", "record active=yes text=\"9\"", "RecordText active=yes text=\"TOP:\"", "record active=yes text=\"3\"");
	}

	[Fact]
	public void TestMenuButtonsCallTheServices()
	{
		Player p = new Player("int ComixSkiper 1", "int Wallet 10");
		string run = p.Play("wait 2.5; click dev; wait 1; gui ShareVK; gui ShowMiniAd; gui ShowMiniAd; gui ShareFB; gui CacheCBAD; gui BigUnityAd; gui BigCBAd"
			+ "; gui VideoAd; gui CacheCBVideos; gui Wall; gui CloseWall");

		Player.InOrder(run, "Scene loaded: mainScene", "VK post dialog opened", "Banner hidden", "Banner shown", "Share intent: Red is Death",
			"Chartboost interstitial cached", "Unity ad shown: Finished", "Analytics AdvUnName", "Analytics CBInterName", "Chartboost interstitial shown",
			"Unity ad shown (rewardedVideo): Finished", "Chartboost rewarded video cached", "Chartboost rewarded video cached", "VK wall post:", "VK post dialog closed");
		// Wallet starts at 10, so the menu's calls must add 50 in total.
		Assert.Equal("60", p.Prefs()["Wallet"]);
	}
}
