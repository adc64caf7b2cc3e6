/*
 * Builds the scenes that Scenes.Register leaves out and registers each one with Driver under its
 * name: two preloader scenes, the level map, the menus and the frog game. Map and Frog lay their
 * objects on the ground plane with Ground and view them through LookingDown cameras. Frog uses the
 * colors array for its dots, buttons and bottles, and Coloured tints each of them by its index.
 * Menu also builds the HUD through Hud.
 */
using StandIn;
using UnityEngine;
using static Build;

/// <summary>
/// Scenes of the parts that the main game's scenes don't hold.
/// </summary>
public static class OtherScenes
{
	/// <summary>
	/// Order matters: index k becomes the type of each dot, button and bottle and picks the tint in
	/// Coloured. dots[0] to dots[6] are handed to the doser's fields in this same order.
	/// </summary>
	static string[] colors = { "Red", "Blue", "Green", "Purple", "Yellow", "LBlue", "Orange" };

	public static void Register()
	{
		Driver.AddScene("preloader_game", () => { MainCamera(); Obj("preloader_game", 0, 0).AddComponent<preloader_game>(); });
		Driver.AddScene("preloader_game_interface", () => { MainCamera(); Obj("preloader_game_interface", 0, 0).AddComponent<preloader_game_interface>(); });
		Driver.AddScene("map", Map);
		Driver.AddScene("menu", Menu);
		Driver.AddScene("frog", Frog);
	}

	/// <summary>An object on the ground, which the map and frog cameras look down on.</summary>
	static GameObject Ground(GameObject go, float x, float z)
	{
		// A 90 degree turn about x lays a quad that was built facing -z flat, face up. The
		// LookingDown cameras take the same turn, so they see that face.
		go.transform.position = new Vector3(x, 0, z);
		go.transform.rotation = Quaternion.Euler(90, 0, 0);
		return go;
	}

	static Camera LookingDown(string name, float x, float y, float z, float size, string tag)
	{
		GameObject go = Obj(name, 0, 0);
		// After this turn the camera's forward points down -y, so it looks straight down from
		// height y.
		go.transform.position = new Vector3(x, y, z);
		go.transform.rotation = Quaternion.Euler(90, 0, 0);
		go.tag = tag;
		Camera cam = go.AddComponent<Camera>();
		cam.orthographic = true;
		cam.orthographicSize = size;
		return cam;
	}

	/// <summary>The level map: its camera looks down on the level buttons and moves with a swipe.</summary>
	public static void Map()
	{
		Camera cam = LookingDown("MapCamera", -220, 311, -449, 300, "MainCamera");
		cam.gameObject.AddComponent<CamController>();
		// The game camera takes the map camera's pose and is parented to it, so it keeps the same
		// view wherever the map camera is moved.
		LookingDown("GameCamera", -220, 311, -449, 300, "gameCam").transform.parent = cam.transform;

		Texture2D stand = Texture("level_stand"), complete = Texture("level_complete"), block = Texture("level_block");
		for (int n = 1; n <= 4; n++)
		{
			// Ground moves the sprite to x = -700 + 200n and z = -400, which gives x of -500,
			// -300, -100 and 100 for levels 1 to 4.
			GameObject go = Ground(Sprite("level" + n, 0, 0), -700 + 200 * n, -400);
			go.AddComponent<BoxCollider>();
			LevelType level = go.AddComponent<LevelType>();
			level.StandText = stand;
			level.CompleteText = complete;
			level.BlockText = block;
			level.Number = Text("Number" + n, string.Empty, 0, 0, go);
			level.thisnumber = n;
			level.thisgamemap = "map";
			// The types alternate 1, 0, 1, 0, and the times are 30, 60, 90 and 120. Only level 4
			// starts blocked.
			level.thistype = n % 2;
			level.thistime = 30 * n;
			level.isBlocked = n == 4;
		}
		Text("LevelText", string.Empty, 0, 0).gameObject.AddComponent<LocalTextBeh>().thistype = 5;
	}

	/// <summary>The menus: a scroll list, the panel camera, the HUD, hex cells, effects and placed sprites.</summary>
	public static void Menu()
	{
		MainCamera();
		ButtonSprite left = Button("scroll_left", "scroll_left", -700, -600);
		ButtonSprite right = Button("scroll_right", "scroll_right", 700, -600);
		left.PosDyn = new Vector4(100, 0, 0, 0);
		right.PosDyn = new Vector4(0, 0, 100, 0);
		ScrollMenu scroll = Obj("ScrollMenu", 0, 0).AddComponent<ScrollMenu>();
		scroll.ScrollButtLeft = left.gameObject;
		scroll.ScrollButtRight = right.gameObject;
		for (int i = 0; i < 4; i++) scroll.ScrollItems.Add(Sprite("item" + i, 0, -300));
		scroll.Points.Add(Sprite("point0", -50, -450));
		scroll.Points.Add(Sprite("point1", 50, -450));
		scroll.PagePoint = Sprite("PagePoint", 0, -450);
		scroll.distance = 600;
		scroll.CurShow = 1;

		GameObject panelCam = Obj("PanelCamera", 0, 0);
		panelCam.transform.position = new Vector3(0, 0, -10);
		panelCam.AddComponent<Camera>().orthographicSize = 768;
		Scroll2dCamera scroller = panelCam.AddComponent<Scroll2dCamera>();
		// difSize is written by reflection, so renaming it in Scroll2dCamera fails only when this
		// scene is built.
		Set(scroller, "difSize", true);
		scroller.posLeft = Obj("PanelLeft", -512, 0);
		scroller.posRight = Obj("PanelRight", 512, 0);
		Sprite("Panel", 0, 0, null, false);

		Hud();

		Texture2D normal = Texture("cell_normal"), blocked = Texture("cell_blocked"), lighted = Texture("cell_lighted");
		for (int i = 0; i < 3; i++)
		{
			// Three cells stand at x -300, 0 and 300. The middle one gets type 1, the last one is
			// the ruby, and all three share the same three textures.
			GameObject go = Sprite(new[] { "cell", "cell_closed", "ruby" }[i], -300 + 300 * i, 300);
			go.AddComponent<BoxCollider>();
			CellBeh cell = go.AddComponent<CellBeh>();
			cell.thistype = i == 1 ? 1 : 0;
			cell.isRuby = i == 2;
			cell.Normal = normal;
			cell.Blocked = blocked;
			cell.Lighted = lighted;
		}

		Sprite("sparkle", 600, 0).AddComponent<AnimatedTextureExtendedUV>();
		Obj("corner", 0, 0).AddComponent<ObjectScreenReposition>().PosDyn = new Vector4(100, 0, 0, 50);
		SampleSprite title = Obj("title", 0, 0).AddComponent<SampleSprite>();
		title.PosCorrect = false;
		title.PosDyn = new Vector4(0, 0, 200, 0);
		title.Coords = new Vector3(600, 650, 1);
		Obj("labels", 0, 0).AddComponent<XMLLoad>().asset = TextFile("Labels", ".xml");
	}

	/// <summary>The frog game: dots ride a turning wheel past the bottles, the target and the exit.</summary>
	public static void Frog()
	{
		LookingDown("FrogCamera", 0, 500, 0, 450, "MainCamera");
		GameObject main = Obj("MainScript", 0, 0);
		ColorGameScript tuning = main.AddComponent<ColorGameScript>();
		tuning.increasecount = 0.1f;
		tuning.iterations = 50;
		tuning.iterationsteps = 1;
		tuning.steps = 5;
		tuning.ysteps = 2;
		FrogDoser doser = main.AddComponent<FrogDoser>();
		doser.DoserRulet = Obj("Wheel", 0, 0);
		doser.Doser = Ground(Obj("Doser", 0, 0), 300, 0);
		tuning.Doser = doser.Doser;
		doser.ScoreText = Text("ScoreText", "0", 0, 0);

		GameObject[] dots = new GameObject[colors.Length];
		for (int k = 0; k < colors.Length; k++)
		{
			// Dots are solid 30-unit boxes, buttons are solid 100-unit boxes and bottles are
			// 16-unit triggers.
			dots[k] = Prefab(Coloured(Obj(colors[k] + "Dot", 0, 0), k, 30, false));
			dots[k].AddComponent<dot>().type = k;
			// The buttons stand in a row off the wheel; the bottles stand on the dots' path before the target.
			Coloured(Ground(Obj(colors[k] + "Button", 0, 0), -400 + 130 * k, 350), k, 100, false).AddComponent<FrogButton>().type = k;
			// The angles run from 6 to 30 degrees in 4-degree steps. On the radius-300 circle, k =
			// 0 gives about (298.4, -31.4) and k = 6 gives (259.8, -150).
			float angle = (6 + 4 * k) * Mathf.PI / 180;
			Coloured(Ground(Obj(colors[k] + "Bottle", 0, 0), 300 * (float)System.Math.Cos(angle), -300 * (float)System.Math.Sin(angle)), k, 16, true).AddComponent<bottle>().type = k;
		}
		// Only the doser is given the LBlue and Orange dots.
		doser.RedDot = tuning.RedDot = dots[0];
		doser.BlueDot = tuning.BlueDot = dots[1];
		doser.GreenDot = tuning.GreenDot = dots[2];
		doser.PurpleDot = tuning.PurpleDot = dots[3];
		doser.YellowDot = tuning.YellowDot = dots[4];
		doser.LBlueDot = dots[5];
		doser.OrangeDot = dots[6];

		// The target and the exit sit on the same radius-300 circle at 60 and 120 degrees, past
		// every bottle; -1 leaves them untinted.
		Coloured(Ground(Obj("Target", 0, 0), 150, -259.8f), -1, 120, true).AddComponent<FrogTarget>();
		Coloured(Ground(Obj("Exit", 0, 0), -150, -259.8f), -1, 60, true);
	}

	/// <summary>A box of that size, tinted with the k-th colour (none for -1).</summary>
	static GameObject Coloured(GameObject go, int k, float size, bool trigger)
	{
		Material material = new Material(Shader.Find("Particles/Alpha Blended"));
		// Red rises as (k+1)/8, green falls as 1 - k/7 and blue alternates between 0 and 1. For
		// example, k = 0 gives (0.125, 1, 0) and k = 3 gives (0.5, about 0.571, 1).
		if (k >= 0) material.SetColor("_TintColor", new Color((k + 1) / 8f, 1 - k / 7f, k % 2, 1));
		go.AddComponent<MeshRenderer>().sharedMaterial = material;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = new Vector3(size, size, size);
		box.isTrigger = trigger;
		return go;
	}
	/// <summary>The HUD that stays across loads, with the objects it refers to as its children.</summary>
	public static GameInterface Hud()
	{
		GameObject hud = Obj("GameInterface", 0, 0);
		GameInterface gi = hud.AddComponent<GameInterface>();
		gi.PLScorePub = Text("PLScore", "0", -800, 700, hud);
		gi.PLMoneyPub = Text("PLMoney", "0", 800, 700, hud);
		gi.MoneyIcoPub = Sprite("MoneyIco", 700, 700, hud);
		gi.ArcadaScoreBarPub = Sprite("ArcadaScoreBar", 0, 700, hud);
		gi.WaveBarPub = Sprite("WaveBar", 0, 650, hud);
		gi.BackUpMenuPub = Sprite("BackUpMenu", 0, 0, hud);
		// The back-up menu stays active but starts with its collider and renderer off, so it is
		// neither hit nor drawn.
		gi.BackUpMenuPub.AddComponent<BoxCollider>().enabled = false;
		gi.BackUpMenuPub.GetComponent<Renderer>().enabled = false;
		gi.exit_menuPub = Sprite("exit_menu", 0, 0, hud);
		gi.score_menuPub = Sprite("score_menu", 0, 0, hud);
		Clips(gi.exit_menuPub, "exit_menu_anim");
		// Both menus get a clip named exit_menu_anim.
		Clips(gi.score_menuPub, "exit_menu_anim");
		// ComboCounter starts inactive, and its text, built as its child, is hidden along with it.
		gi.ComboCounterPub = Obj("ComboCounter", 0, 500, hud, false);
		gi.ComboCounterTextPub = Text("ComboCounterText", string.Empty, 0, 500, gi.ComboCounterPub);
		gi.combocoinIco = Sprite("combocoinIco", 700, 600, hud);
		gi.coin = Prefab(Sprite("coin", 0, 0));
		return gi;
	}
}
