using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class EngineTests
{
	/// <summary>
	/// Copies the values of Global.h in its enumeration order, so a test can count them or compare
	/// them with an array.
	/// </summary>
	static List<object> Queued()
	{
		List<object> values = new List<object>();
		foreach (object v in Global.h.Values) values.Add(v);
		return values;
	}

	[Fact]
	public void FadeOnCoversTheScreenThenLoadsTheScene()
	{
		World.Fresh();
		Driver.AddScene("next", () => Build.MainCamera());
		World.Scene("first", Scenes.Persistent);

		Splash.FadeOn(2, "next");
		// At 0.2 s the fade object is active and partly opaque, but the first scene is still
		// loaded; by 0.7 s the new scene is in and the fade is fully opaque.
		Driver.Run(0.2f);
		Assert.True(Splash.Fade.activeSelf);
		Assert.InRange(Splash.Fade.GetComponent<Renderer>().material.color.a, 0.5f, 0.7f);
		Assert.Equal("first", Application.loadedLevelName);

		Driver.Run(0.5f);
		Assert.Equal("next", Application.loadedLevelName);
		Assert.Equal(1f, Splash.Fade.GetComponent<Renderer>().material.color.a);
	}

	[Fact]
	public void PreloaderOpensTheComicOnlyWhenItIsNotSkipped()
	{
		World.Fresh();
		Scenes.Register();
		Application.LoadLevel("start");
		Driver.Run(0.5f);
		Assert.Equal("comix", Application.loadedLevelName);

		World.Fresh();
		// With a saved skip count of 4, the start scene goes to preloader_uni instead of comix,
		// and the count comes back as 0.
		PlayerPrefs.SetInt("ComixSkiper", 4);
		Scenes.Register();
		Application.LoadLevel("start");
		Driver.Frame();
		ManagerScript.HideMiniAd();
		Driver.Run(1);
		Assert.Equal("preloader_uni", Application.loadedLevelName);
		Assert.Equal(0, gameGlobal.PlayerStat.ComixSkiper);
		Assert.True(ManagerScript.AdMobBanner.shown);
		Driver.Run(1);
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void ButtonsQueueTheirEventOnlyWhenAllowed()
	{
		World.Fresh();
		ButtonSprite plain = null, smt = null, stop = null, blocked = null;
		World.Scene("buttons", () =>
		{
			Build.MainCamera();
			plain = Build.Button("start_btn", "plain", -400, 0);
			// An empty event name makes the button queue its own object name instead.
			Build.Button("restart_btn", string.Empty, -400, 300);
			smt = Build.Button("later_butt", "smt", -100, 0);
			smt.tag = "smtbutton";
			stop = Build.Button("stop_btn", "showtop", 200, 0);
			blocked = Build.Button("scroll_left", "left", 500, 0);
			blocked.isBlocked = true;
		});

		World.Click("start_btn");
		Assert.Equal(new object[] { "plain" }, Queued());
		Global.h.Clear();
		World.Click("restart_btn");
		Assert.Equal(new object[] { "restart_btn" }, Queued());

		Global.h.Clear();
		// While GameBlock is set, start_btn queues nothing, but later_butt, tagged smtbutton,
		// still queues its event.
		Global.GameBlock = true;
		World.Click("start_btn");
		Assert.Empty(Queued());
		World.Click("later_butt");
		Assert.Equal(new object[] { "smt" }, Queued());

		Global.h.Clear();
		Global.GameBlock = false;
		// Pressing at the button's screen point by hand lets the pressed state be read between
		// press and release, and the release adds a second queued value.
		Driver.MoveMouse(Camera.main.WorldToScreenPoint(stop.transform.position));
		Driver.Press();
		Driver.Frame();
		Assert.Equal(new object[] { "showtop" }, Queued());
		Assert.True(stop.isPressed);
		Driver.Release();
		Driver.Frame();
		Assert.Equal(2, Queued().Count);

		Global.h.Clear();
		World.Click("scroll_left");
		Assert.Empty(Queued());
		Assert.Equal("scroll_left_block", blocked.GetComponent<Renderer>().material.mainTexture.name);
	}

	[Fact]
	public void ColouredButtonsAndSpritesShowTheirOwnTexturesAndAButtonRegistersWithoutOne()
	{
		World.Fresh();
		World.Scene("buttons", () =>
		{
			Build.MainCamera();
			Material shared = new Material(Shader.Find("Unlit/Transparent"));
			foreach (string name in new[] { "green_btn", "red_btn" })
			{
				// Placing each button at its name length times 100 keeps the two apart, at 900 and
				// 700.
				ButtonSprite coloured = Build.Button(name, name, name.Length * 100, 0);
				Build.Set(coloured, "isColored", true);
				coloured.GetComponent<Renderer>().sharedMaterial = shared;
			}
			foreach (string name in new[] { "title", "dev" })
			{
				SampleSprite coloured = Build.Obj(name, 0, -300).AddComponent<SampleSprite>();
				coloured.IsColor = true;
				coloured.GetComponent<Renderer>().sharedMaterial = shared;
			}
			Build.Button("no_art", "art", 0, 300);
		});

		Assert.Equal("green_btn", GameObject.Find("green_btn").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
		Assert.Equal("red_btn", GameObject.Find("red_btn").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
		Assert.Equal("title", GameObject.Find("title").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
		// The button built without art is still listed in ButtonController, with OnExit left null.
		ButtonList noArt = Assert.Single(Global.ButtonController.Buttons, b => b.Name == "no_art");
		Assert.Null(noArt.OnExit);
	}

	[Fact]
	public void PlayedSoundIsACopyThatRemovesItselfAfterItsClip()
	{
		World.Fresh();
		World.Scene("sound", Scenes.Persistent);
		Driver.Run(0.5f);

		MusicManager.PlaySound(MusicManager.butt_selected);
		GameObject copy = GameObject.Find("butt_selected(Clone)");
		Assert.True(copy.GetComponent<AudioSource>().isPlaying);
		Driver.Run(0.3f);
		Assert.Null(GameObject.Find("butt_selected(Clone)"));

		// With game sound off, PlaySound makes no copy at all.
		gameGlobal.PlayerStat.GameSoundState = false;
		MusicManager.PlaySound(MusicManager.butt_selected);
		Assert.Null(GameObject.Find("butt_selected(Clone)"));
	}
}
