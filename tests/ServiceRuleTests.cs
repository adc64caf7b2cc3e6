/*
 * Checks how the game deals with its surroundings, inside the test process: the rate popup and its
 * saved answer, sound clips and pop-menu sounds, the options, palette and language files read at
 * launch, camera fitting and zoom, the ad timing rule and the test menu's video reward.
 * EmptyAssets points the engine's static assets field at a fresh empty folder, so a test can
 * supply its own files or none. The assertions read static globals, World.Log output and the
 * PlayerPrefs file on disk.
 */
using System;
using System.IO;
using System.Reflection;
using StandIn;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class ServiceRuleTests
{
	/// <summary>An empty Assets folder that the game reads in place of the repository's.</summary>
	static string EmptyAssets()
	{
		string assets = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"), "Assets");
		Directory.CreateDirectory(assets);
		// The field is static and non-public, so it is set by reflection with a null target.
		typeof(Application).GetField("assets", BindingFlags.Static | BindingFlags.NonPublic).SetValue(null, assets);
		return assets;
	}

	[Fact]
	public void RatePopupHoldsTheGameUntilAnswered()
	{
		World.Game();
		Global.MainColor = new Color(0.2f, 0.4f, 0.6f);
		// RateIt needs a frame to build the panel. After that frame the black block and four flags
		// hold the game, and both buttons take MainColor as their tint.
		rateUs.RateIt();
		Driver.Frame();
		Assert.NotNull(GameObject.Find("RatePanel"));
		Assert.True(Splash.BlackBlock.activeSelf);
		Assert.True(Global.GameBlock && Global.GameSpecMenu && Global.isBackMenu && Global.RateShowed);
		Assert.Equal(Global.MainColor, rateUs.RateButt.GetComponent<Renderer>().material.GetColor("_TintColor"));
		Assert.Equal(Global.MainColor, rateUs.LaterButt.GetComponent<Renderer>().material.GetColor("_TintColor"));

		// Later removes the panel, clears the flags and leaves RateUsBool at 0.
		World.Click("later_butt");
		Assert.Null(GameObject.Find("RatePanel"));
		Assert.False(Splash.BlackBlock.activeSelf);
		Assert.False(Global.GameBlock || Global.GameSpecMenu || Global.isBackMenu || Global.RateShowed);
		Assert.Equal(0, PlayerPrefs.GetInt("RateUsBool"));

		rateUs.RateIt();
		Driver.Frame();
		// Rate logs OpenURL with RateLink, closes the panel and writes int RateUsBool 1 to the
		// prefs file.
		Assert.Contains("OpenURL " + Global.RateLink, World.Log(() => World.Click("rate_butt")));
		Assert.Null(GameObject.Find("RatePanel"));
		Assert.Contains("int RateUsBool 1", File.ReadAllText(Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt")));
	}

	[Fact]
	public void SoundsLoadFromTheirFilesAndPopMenusPlayThem()
	{
		World.Fresh();
		World.Scene("hud", () => { Build.MainCamera(); Scenes.Persistent(); OtherScenes.Hud(); });
		Driver.Run(0.5f);
		// After 0.5 s butt_selected holds a 0.25 s clip, while hex_take has none.
		Assert.Equal(0.25f, MusicManager.butt_selected.GetComponent<AudioSource>().clip.length, 3);
		Assert.Null(MusicManager.hex_take.GetComponent<AudioSource>().clip);

		// Opening and closing a pop menu logs panel_open and panel_close. With GameSoundState
		// false, nothing is logged.
		Assert.Contains("Sound: panel_open", World.Log(() => GameInterface.ShowPopMenu("exit", GameInterface.exit_menu)));
		Assert.Contains("Sound: panel_close", World.Log(() => GameInterface.HidePopMenu("exit", GameInterface.exit_menu)));
		gameGlobal.PlayerStat.GameSoundState = false;
		Assert.DoesNotContain("Sound:", World.Log(() => GameInterface.ShowPopMenu("exit", GameInterface.exit_menu)));
	}

	[Fact]
	public void LaunchReadsTheOptionsPalettesAndLanguageFile()
	{
		World.Fresh();
		Scenes.Register();
		Application.LoadLevel("start");
		Driver.Run(0.1f);
		// At launch the game reads camera type 1 and size 768, bonus counts 3 to 7, four palette
		// colours given as bytes over 255, and the language entry at index 5.
		Assert.Equal(new[] { 1f, 768, 3, 7 }, new[] { Global.CamType, Global.CamSize, Global.arrowsMincount, Global.arrowsMaxcount });
		Assert.Equal(new Color(90 / 255f, 55 / 255f, 55 / 255f), Global.ColorType1);
		Assert.Equal(new Color(180 / 255f, 128 / 255f, 31 / 255f), Global.ColorSubType1);
		Assert.Equal(new Color(200 / 255f, 128 / 255f, 31 / 255f), Global.ColorGameType1);
		Assert.Equal(new Color(60 / 255f, 60 / 255f, 60 / 255f), Global.ColorSubGameType1);
		Assert.Equal("Level", Localization.AllString[5]);

		// Options written with separate end tags read the same.
		string data = Path.Combine(EmptyAssets(), "StreamingAssets", "Data");
		Directory.CreateDirectory(data);
		// Only this options file exists in the emptied assets folder, and the loader reads its
		// values 2, 1024, 4 and 9.
		File.WriteAllText(Path.Combine(data, "OptionsData.xml"), "<Options><Camera type=\"2\" size=\"1024\"></Camera><BonusPointsCount min=\"4\" max=\"9\"></BonusPointsCount></Options>");
		World.Scene("options", () => Build.Obj("XMLLoadResources", 0, 0).AddComponent<XMLLoadResources>());
		Driver.Frame();
		Assert.Equal(new[] { 2f, 1024, 4, 9 }, new[] { Global.CamType, Global.CamSize, Global.arrowsMincount, Global.arrowsMaxcount });

		// A second Localization with another language asset leaves a single Localization object
		// and keeps the first strings.
		World.Scene("again", () => Build.Obj("Localization", 0, 0).AddComponent<Localization>().LangsPub = new[] { new TextAsset("other") });
		Driver.Frame();
		Assert.Single(Driver.ActiveObjects(), go => go.name == "Localization");
		Assert.Equal("Level", Localization.AllString[5]);
	}

	[Fact]
	public void MissingPaletteIsLoggedAndTheColoursStay()
	{
		World.Fresh();
		EmptyAssets();
		Color before = Global.ColorType1;

		// With no palette file, LoadColor logs the failure and ColorType1 keeps its value.
		string log = World.Log(() => { World.Scene("colors", () => Build.Obj("LoadColor", 0, 0).AddComponent<LoadColor>()); Driver.Frame(); });
		Assert.Contains("Could not Open the file", log);
		Assert.Equal(before, Global.ColorType1);
	}

	[Fact]
	public void CameraFitsTheScreenAndZoomsBackAfterALoss()
	{
		World.Game();
		Camera cam = Camera.main;
		Assert.Equal(768, cam.orthographicSize);
		World.LoseOnRed();
		// One step of 7 down and, in the same frame, the first step of 3 back.
		Driver.Frame();
		// 768 - 7 + 3 = 764 after one frame, and the size is back at 768 within 1.1 s.
		Assert.Equal(764, cam.orthographicSize);
		Driver.Run(1.1f);
		Assert.Equal(768, cam.orthographicSize);

		// A 1000 by 1500 screen makes the camera size 1024 and stores that in CamSize.
		Driver.SetScreen(1000, 1500);
		Application.LoadLevel("game");
		Driver.Run(0.1f);
		cam = Camera.main;
		Assert.Equal(1024, cam.orthographicSize);
		Assert.Equal(1024, Global.CamSize);
		World.LoseOnRed();
		float least = cam.orthographicSize;
		for (int i = 0; i < 60; i++, Driver.Frame()) least = Math.Min(least, cam.orthographicSize);
		// The least size over 60 frames is 1024 - 77 + 3 = 950, eleven steps of 7 down with one
		// step of 3 back. The size then returns to 1024.
		Assert.Equal(1024 - 7 * 11 + 3, least);
		Assert.Equal(1024, cam.orthographicSize);

		Driver.SetScreen(1500, 1000);
		Application.LoadLevel("game");
		Driver.Run(0.1f);
		// On a 1500 by 1000 screen the map camera speed is 1500 / 32 in integer division, which is
		// 46.
		Assert.Equal(1500 / 32, gameGlobal.MapCameraSpeed);
	}

	[Fact]
	public void UnityAdWaitsForAnHourOldPlayerAndItsInterval()
	{
		World.Game();
		gameGlobal.PlayerStat.UnityAdTime = DateTime.Now.AddMinutes(-5).ToString();
		// An ad last shown 5 minutes ago is not shown while JoinTime is not set back.
		Assert.DoesNotContain("AdvUnName", World.Log(() => { Application.LoadLevel("game"); Driver.Run(0.1f); }));

		gameGlobal.PlayerStat.JoinTime = DateTime.Now.AddHours(-2).ToString();
		// Once JoinTime is two hours back, the ad is shown and UnityAdTime is set to now.
		Assert.Contains("AdvUnName", World.Log(() => { Application.LoadLevel("game"); Driver.Run(0.1f); }));
		Assert.InRange(DateTime.Parse(gameGlobal.PlayerStat.UnityAdTime), DateTime.Now.AddSeconds(-2), DateTime.Now);

		gameGlobal.PlayerStat.UnityAdTime = DateTime.Now.AddMinutes(-5).ToString();
		World.LoseOnRed();
		Driver.Run(1.1f);
		// After a loss, closing with EvilClose shows no ad while the last ad is only 5 minutes
		// old.
		Assert.DoesNotContain("AdvUnName", World.Log(() => World.Click("EvilClose")));
	}

	[Fact]
	public void TestMenuShowsTheCoinsThatFinishedVideosGave()
	{
		World.Game();
		Application.LoadLevel("mainScene");
		Driver.Frame();
		// Pressing the VideoAd button in mainScene makes 5 and 0 the first drawn labels, and the
		// wallet then holds 50.
		Driver.ClickGui("VideoAd");
		Driver.Frame();
		Driver.Frame();
		Assert.Equal(new[] { "5", "0", "ShareVK" }, Driver.GuiDrawn().GetRange(0, 3));
		Assert.Equal(50, PlayerPrefs.GetInt("Wallet"));
	}
}
