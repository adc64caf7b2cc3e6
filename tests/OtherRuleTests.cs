/*
 * Runs the game's scene scripts frame by frame inside the test process. Each test resets shared
 * state with World.Fresh, builds or loads a scene, advances simulated time with Driver.Run or
 * Driver.Frame, and then asserts on static globals, active objects and material textures. Menu and
 * Map build the two scenes that most tests start from. MouseTo hovers the pointer over a named
 * object by projecting its position through the main camera. The class is in the "engine"
 * collection, so xUnit runs these tests one at a time, never alongside other classes in that
 * collection.
 */
using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using StandIn;
using UnityEngine;
using Xunit;

[Collection("engine")]
public class OtherRuleTests
{
	/// <summary>
	/// Builds the menu from the persistent objects plus the menu content. It then runs one frame,
	/// so every object has had a frame before the test reads it.
	/// </summary>
	static void Menu()
	{
		World.Fresh();
		World.Scene("menu", () => { Scenes.Persistent(); OtherScenes.Menu(); });
		Driver.Frame();
	}

	/// <summary>The level map, reached from the launch scene.</summary>
	static void Map()
	{
		World.Fresh();
		Scenes.Register();
		// Start gets 0.1 s of frames before map is loaded, so map opens after start's first frames
		// rather than in the same frame.
		Application.LoadLevel("start");
		Driver.Run(0.1f);
		Application.LoadLevel("map");
		Driver.Run(0.1f);
	}

	/// <summary>
	/// Projects the object's world position to screen coordinates with the main camera and moves
	/// the pointer there. It then runs one frame so hover handling sees the new position.
	/// </summary>
	static void MouseTo(string name)
	{
		Driver.MoveMouse(Camera.main.WorldToScreenPoint(GameObject.Find(name).transform.position));
		Driver.Frame();
	}

	[Fact]
	public void PreloadersOpenTheInterfaceThenTheNamedMap()
	{
		Map();
		World.Click("level3");
		Driver.Run(0.7f);
		// The test loads the preloader by hand after the click on level3 has had 0.7 s to act.
		Application.LoadLevel("preloader_game");
		// Timing of the chain: 0.9 s after the load preloader_game is still current, 0.2 s later
		// the interface preloader has replaced it, and within one more second map is loaded.
		Driver.Run(0.9f);
		Assert.Equal("preloader_game", Application.loadedLevelName);
		Driver.Run(0.2f);
		Assert.Equal("preloader_game_interface", Application.loadedLevelName);
		Driver.Run(1);
		Assert.Equal("map", Application.loadedLevelName);
	}

	[Fact]
	public void LevelsRegisterAndStartOnlyOnAWholePressAndRelease()
	{
		Map();
		// Sorted by number, the four registered levels carry the map names LEVEL 1 to LEVEL 4, and
		// each one names map as its game map.
		Assert.Equal(new[] { "LEVEL 1", "LEVEL 2", "LEVEL 3", "LEVEL 4" }, gameGlobal.LevelsController.Levels.OrderBy(l => l.SLevelNumber).Select(l => l.SArcadaMapName));
		Assert.All(gameGlobal.LevelsController.Levels, l => Assert.Equal("map", l.SArcadaGameMap));
		Renderer level2 = GameObject.Find("level2").GetComponent<Renderer>();

		// Pressing on level2 and releasing over level3 is not a whole click. Level2 shows its
		// complete texture while hovered and drops back to its standing texture once the pointer
		// leaves, and no level starts.
		MouseTo("level2");
		Assert.Equal("level_complete", level2.material.mainTexture.name);
		Driver.Press();
		Driver.Frame();
		MouseTo("level3");
		Driver.Release();
		Driver.Frame();
		Assert.Equal("level_stand", level2.material.mainTexture.name);
		// Level4 gets a full press and release yet has no texture and starts nothing, so the
		// current level stays 0 and the buttons stay registered.
		MouseTo("level4");
		Driver.Press();
		Driver.Frame();
		Driver.Release();
		Driver.Frame();
		Assert.Null(GameObject.Find("level4").GetComponent<Renderer>().material.mainTexture);
		Assert.Equal(0, gameGlobal.ArcadaCurrentLevel);
		Assert.NotEmpty(Global.ButtonController.Buttons);

		// A real click on level2 sets level 1, type 0 and a time of 60, and clears the registered
		// buttons. The game scene is loaded 0.7 s later.
		World.Click("level2");
		Assert.Equal(new[] { 1, 0, 60 }, new[] { gameGlobal.ArcadaCurrentLevel, gameGlobal.ArcadaCurrentLevelType, gameGlobal.ArcadaCurrentLevelTime });
		Assert.Empty(Global.ButtonController.Buttons);
		Driver.Run(0.7f);
		Assert.Equal("game", Application.loadedLevelName);
	}

	[Fact]
	public void PanelCameraClosesItsPanelThenOpensTheNamedMenuClosingTheOpenOne()
	{
		Menu();
		GameObject cam = Driver.Named("PanelCamera"), panel = Driver.Named("Panel");
		Assert.False(cam.activeSelf);
		// The camera starts hidden, and its pixel rectangle begins at x 256 and is 512 wide.
		Assert.Equal(new[] { 256f, 512 }, new[] { cam.GetComponent<Camera>().pixelRect.xMin, cam.GetComponent<Camera>().pixelRect.width });

		cam.SetActive(true);
		panel.SetActive(true);
		Global.GameBlock = Global.GameSpecMenu = true;
		// After DeactivateThis the camera is still active at 0.4 s. By 0.6 s the camera, the panel
		// and both block flags are off.
		cam.GetComponent<Scroll2dCamera>().DeactivateThis(panel);
		Driver.Run(0.4f);
		Assert.True(cam.activeSelf);
		Driver.Run(0.2f);
		Assert.False(cam.activeSelf || panel.activeSelf || Global.GameBlock || Global.GameSpecMenu);

		cam.SetActive(true);
		panel.SetActive(true);
		// With a menu name given, DeactivatePanel keeps GameBlock false through 0.9 s. By 1.1 s it
		// has closed the camera and panel, turned on the black block and the back-up menu, and
		// started exit_menu_anim forward at speed 1.
		cam.GetComponent<Scroll2dCamera>().DeactivatePanel(panel, "exit", GameInterface.exit_menu);
		Driver.Run(0.9f);
		Assert.False(Global.GameBlock);
		Driver.Run(0.2f);
		Animation exit = GameInterface.exit_menu.GetComponent<Animation>();
		Assert.False(cam.activeSelf || panel.activeSelf);
		Assert.True(Global.GameBlock && Splash.BlackBlock.activeSelf && GameInterface.BackUpMenu.GetComponent<Renderer>().enabled);
		Assert.Equal(("exit_menu_anim", 1f), (exit.playing, exit["exit_menu_anim"].speed));

		// Showing a second pop menu while exit is open plays exit's animation backwards from its
		// end, at speed -2 from time 1, and records score as the shown menu.
		GameInterface.ShowPopMenu("score", GameInterface.score_menu);
		Assert.Equal((-2f, 1f), (exit["exit_menu_anim"].speed, exit["exit_menu_anim"].time));
		Assert.Equal("score", GameInterface.PopMenuShow);
		// Hiding score clears the block, the black overlay and the back-up menu's collider.
		GameInterface.HidePopMenu("score", GameInterface.score_menu);
		Assert.False(Global.GameBlock || Splash.BlackBlock.activeSelf || GameInterface.BackUpMenu.GetComponent<Collider>().enabled);
	}

	[Fact]
	public void ComboShowsFromTheSecondHitAndPaysACoinWhenItEnds()
	{
		Menu();
		// A single hit does not show the counter.
		GameInterface.CheckCombo();
		Assert.False(GameInterface.ComboCounter.activeSelf);
		// A third hit 1.4 s after the second still joins the same combo, so the counter shows x 3.
		GameInterface.CheckCombo();
		Driver.Run(1.4f);
		GameInterface.CheckCombo();
		Assert.True(GameInterface.ComboCounter.activeSelf);
		Assert.Equal("x 3", GameInterface.ComboCounterText.text);

		// No coin exists 1.4 s after the last hit. By 1.7 s the counter has closed, a coin sits at
		// the combocoinIco position and ComboCountCoin is 3.
		Driver.Run(1.4f);
		Assert.Null(GameObject.Find("coin(Clone)"));
		Driver.Run(0.3f);
		Assert.False(GameInterface.ComboCounter.activeSelf);
		Assert.Equal(GameObject.Find("combocoinIco").transform.position, GameObject.Find("coin(Clone)").transform.position);
		Assert.Equal(3, gameGlobal.ComboCountCoin);
	}

	[Fact]
	public void TargetTakesTheColourOfTheDotInsideItAndTheExitRemovesTheDot()
	{
		World.Fresh();
		World.Scene("frog", OtherScenes.Frog);
		// After 2.5 s exactly one dot is active, and the target has copied its type and its
		// _TintColor.
		Driver.Run(2.5f);
		GameObject dot = Driver.ActiveObjects().Single(go => go.name.EndsWith("Dot(Clone)"));
		Material target = GameObject.Find("Target").GetComponent<Renderer>().material;
		Assert.Equal(dot.GetComponent<dot>().type, FrogTarget.ColorType);
		Assert.Equal(dot.GetComponent<Renderer>().material.GetColor("_TintColor"), target.GetColor("_TintColor"));

		// 0.4 s later the target is back to type 10 with a black tint while the dot still exists.
		// By a further 0.6 s the dot is gone.
		Driver.Run(0.4f);
		Assert.Equal(10, FrogTarget.ColorType);
		Assert.Equal(new Color(0, 0, 0), target.GetColor("_TintColor"));
		Driver.Run(0.6f);
		Assert.DoesNotContain(dot, Driver.ActiveObjects());
	}

	[Fact]
	public void HexCellsShowTheirStateAndLightOnlyWithASelectedRune()
	{
		World.Fresh();
		// The colour is set before the scene is built, so the cell's shared material starts with
		// this tint.
		Global.MainSubGameColor = new Color(0.1f, 0.2f, 0.3f);
		World.Scene("menu", OtherScenes.Menu);
		Driver.Frame();
		GameObject cell = GameObject.Find("cell"), closed = GameObject.Find("cell_closed");
		Assert.Equal(Global.MainSubGameColor, cell.GetComponent<Renderer>().sharedMaterial.GetColor("_TintColor"));
		Assert.Equal("cell_blocked", closed.GetComponent<Renderer>().material.mainTexture.name);
		// Disabling the closed cell, clearing its texture and enabling it again brings
		// cell_blocked back, so the texture is applied on enable and not only once.
		closed.SetActive(false);
		closed.GetComponent<Renderer>().material.mainTexture = null;
		closed.SetActive(true);
		Assert.Equal("cell_blocked", closed.GetComponent<Renderer>().material.mainTexture.name);

		// Hovering with no rune selected leaves the open cell without a texture.
		MouseTo("cell");
		Assert.Null(cell.GetComponent<Renderer>().material.mainTexture);
		gameGlobal.RunaSelect = GameObject.Find("ruby");
		// The pointer visits the closed cell first so that, with ruby selected, it enters the open
		// cell again and lights it.
		MouseTo("cell_closed");
		MouseTo("cell");
		Assert.Equal("cell_lighted", cell.GetComponent<Renderer>().material.mainTexture.name);
		// Moving onto the rune itself puts the cell back to cell_normal and leaves ruby with no
		// texture.
		MouseTo("ruby");
		Assert.Equal("cell_normal", cell.GetComponent<Renderer>().material.mainTexture.name);
		Assert.Null(GameObject.Find("ruby").GetComponent<Renderer>().material.mainTexture);
	}

	[Fact]
	public void SheetStepsAtItsRateAndRemovesItselfOnTheLastCell()
	{
		World.Fresh();
		World.Scene("menu", OtherScenes.Menu);
		Material sheet = GameObject.Find("sparkle").GetComponent<Renderer>().material;
		Driver.Run(0.25f);
		// The sheet is 4 by 4 cells (scale 0.25) and steps 10 cells a second along its top row at
		// y 0.75. At t = 0.25, (int)2.5 = 2 and 2 % 4 = 2, which gives x 0.5.
		Assert.Equal(new Vector2((int)(Time.time * 10) % 4 * 0.25f, 0.75f), sheet.offsets["_MainTex"]);
		Assert.Equal(new Vector2(0.25f, 0.25f), sheet.scales["_MainTex"]);
		// By 0.4 s it has passed its last cell and its object is gone.
		Driver.Run(0.15f);
		Assert.Null(GameObject.Find("sparkle"));

		// One made later starts from its first cell.
		Driver.Run(0.2f);
		// This sheet is added at about 0.6 s. Counting from Time.time would give (int)6 % 4 = 2
		// and x 0.5, yet it starts at x 0, so its count runs from when it was added.
		Material late = Build.Sprite("late", 0, 0).AddComponent<AnimatedTextureExtendedUV>().GetComponent<Renderer>().material;
		Driver.Frame();
		Assert.Equal(new Vector2(0, 0.75f), late.offsets["_MainTex"]);
		// It still exists 0.25 s later, so its lifetime is also counted from when it was added.
		Driver.Run(0.25f);
		Assert.NotNull(GameObject.Find("late"));
	}

	[Fact]
	public void ScrollMenuOpensWithTheBlockedLeftButtonShowingItsBlockedTexture()
	{
		Menu();
		Assert.Equal("scroll_left_block", GameObject.Find("scroll_left").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
		Assert.Equal("scroll_right", GameObject.Find("scroll_right").GetComponent<Renderer>().sharedMaterial.mainTexture.name);
	}

	[Fact]
	public void PlacedObjectsStandAtTheScreenEdgesTheirOffsetsGive()
	{
		foreach (float camSize in new[] { 768f, 1024f })
		{
			World.Fresh();
			// The loop checks the two sizes 768 and 1024, each time with changesizescreen set to
			// 2.
			Global.CamSize = camSize;
			Global.changesizescreen = 2;
			World.Scene("menu", () => { OtherScenes.Menu(); Build.Obj("sprite", 0, 300).AddComponent<SampleSprite>(); });
			Driver.Frame();
			// The camera shows 2 world units a pixel; offsets are halved unless the size is 768.
			float half = camSize == 768 ? 1 : 0.5f;
			// For 1024, half is 0.5, which puts the corner at (-1024 + 100, 768 - 50) = (-924,
			// 718). For 768 it is at (-824, 668).
			Assert.Equal(new Vector3(-1024 + 200 * half, 768 - 100 * half, 0), GameObject.Find("corner").transform.position);
			Assert.Equal(-1024 + 200 * half, GameObject.Find("scroll_left").transform.position.x);
			Assert.Equal(1024 - 200 * half, GameObject.Find("scroll_right").transform.position.x);
			// The title keeps x 624 at both sizes, but its y is 600 for 768 and 650 for 1024.
			Assert.Equal(new Vector3(624, camSize == 768 ? 600 : 650, 0), GameObject.Find("title").transform.position);
			// A sprite left at its default coords stays where it was placed.
			Assert.Equal(300, GameObject.Find("sprite").transform.position.y);
		}
	}

	[Fact]
	public void SplashesFlashTheirBlockAndHideItAfterAboutTwoAndAHalfSeconds()
	{
		World.Fresh();
		World.Scene("splash", Scenes.Persistent);
		// Both splashes start together. At 2.6 s both blocks are still on and red is fully opaque,
		// and by 2.7 s both are off.
		Splash.WhiteSplash();
		Splash.RedSplash();
		Driver.Run(2.6f);
		Assert.True(Splash.WhiteBlock.activeSelf && Splash.RedBlock.activeSelf);
		Assert.Equal(1f, Splash.RedBlock.GetComponent<Renderer>().material.color.a);
		Driver.Run(0.1f);
		Assert.False(Splash.WhiteBlock.activeSelf || Splash.RedBlock.activeSelf);
	}

	[Fact]
	public void FriendPhotoBecomesAHundredPixelSpriteAndLongNamesAreCut()
	{
		FriendManager friend = Build.Obj("friend", 0, 0).AddComponent<FriendManager>();
		// The sprite renderer is attached by hand before setUpImage, because the test reads the
		// sprite back through friend.i.
		friend.i = friend.gameObject.AddComponent<SpriteRenderer>();
		friend.setUpImage(File.ReadAllBytes(Path.Combine(Application.dataPath, "Resources", "title.png")));
		// The loaded texture keeps the image's 256 by 128 size, while the sprite rect is 100 by
		// 100.
		Assert.Equal((256, 128), (friend.i.sprite.texture.width, friend.i.sprite.texture.height));
		Assert.Equal((100f, 100f), (friend.i.sprite.rect.width, friend.i.sprite.rect.height));

		Assert.Equal("Anna Lee", new SocialData { FirstName = "Anna", LastName = "Lee" }.FormatName);
		SocialData longName = new SocialData { FirstName = "Maximilian", LastName = "Vandersteenhoven" };
		// The long full name is cut to its first 17 characters, "Maximilian Vander", plus an
		// ellipsis.
		Assert.Equal("Maximilian Vander...", longName.FormatName);
		longName.FirstName = "Max";
		// Changing FirstName afterwards does not change the result, so FormatName keeps the value
		// it first produced.
		Assert.Equal("Maximilian Vander...", longName.FormatName);
	}

	[Fact]
	public void RegisteredButtonsAndSpritesReadBackFromTheirXml()
	{
		Menu();
		StringWriter buttons = new StringWriter(), sprites = new StringWriter();
		// Serializes the controllers that the menu registered into strings, then reads each back
		// with its container's LoadFromText.
		new XmlSerializer(typeof(ButtonContainer)).Serialize(buttons, Global.ButtonController);
		new XmlSerializer(typeof(SpriteContainer)).Serialize(sprites, Global.SpriteController);

		ButtonContainer readButtons = ButtonContainer.LoadFromText(buttons.ToString());
		// Name, event, position and blocked texture survive the round trip for every button,
		// including scroll_left's dynamic offset of 100. The sprite list holds only title.
		Assert.Equal(Global.ButtonController.Buttons.Select(b => (b.Name, b.EventName, b.Position, b.OnBlock)), readButtons.Buttons.Select(b => (b.Name, b.EventName, b.Position, b.OnBlock)));
		Assert.Contains(readButtons.Buttons, b => b.Name == "scroll_left" && b.OnBlock == "scroll_left_block" && b.Posdyn.x == 100);
		SpriteList title = Assert.Single(SpriteContainer.LoadFromText(sprites.ToString()).Sprites);
		Assert.Equal(("title", 256f, false), (title.Name, title.Size.x, title.poscheck));
	}

	[Fact]
	public void LabelFollowsTheMachinesLanguage()
	{
		// LC_ALL is changed for the whole process, so the old value is saved here and restored in
		// finally.
		string machine = Environment.GetEnvironmentVariable("LC_ALL");
		try
		{
			foreach (string language in new[] { "en_US.UTF-8", "ru_RU.UTF-8" })
			{
				Environment.SetEnvironmentVariable("LC_ALL", language);
				Menu();
				Driver.Frame();
				// The menu label follows LC_ALL: it draws the Russian text for ru_RU and Hello!
				// otherwise.
				Assert.Contains(language.StartsWith("ru") ? "Привет!" : "Hello!", Driver.GuiDrawn());
			}
			// A label written with a separate end tag keeps its text.
			World.Scene("label", () => Build.Obj("label", 0, 0).AddComponent<XMLLoad>().asset = new TextAsset("<texts><text label=\"А\" label2=\"B\"></text></texts>"));
			Driver.Frame();
			Driver.Frame();
			Assert.Contains("А", Driver.GuiDrawn());
		}
		finally
		{
			Environment.SetEnvironmentVariable("LC_ALL", machine);
		}
	}
}
