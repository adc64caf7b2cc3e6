/*
 * Registers the main game's scenes with Driver, each by name together with the method that builds
 * it, and then calls OtherScenes.Register for the rest. Start builds GameState with its text files
 * and then calls Persistent, which creates the splash, music, manager, localization and rate-popup
 * objects. Comix and ComixFin each fill one comix_script. Game wires ButtonPress, StatusManager
 * and ButtonPressLoseScreen to objects they share, such as the start and restart buttons.
 */
using System.Reflection;
using StandIn;
using UnityEngine;
using static Build;

/// <summary>
/// The game's scenes in build order, each built as its scene file holds it.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// Persistent passes this to ManagerScript as its GooglePlayLink.
	/// </summary>
	public const string StoreLink = "https://play.google.com/store/apps/details?id=com.example.redbutton";

	public static void Register()
	{
		Driver.AddScene("start", Start);
		Driver.AddScene("preloader", () => { MainCamera(); Obj("preloader", 0, 0).AddComponent<preloader>(); });
		Driver.AddScene("preloader_uni", () => { MainCamera(); Obj("preloader_uni", 0, 0).AddComponent<preloader_uni>(); });
		Driver.AddScene("comix", Comix);
		Driver.AddScene("comix_fin", ComixFin);
		Driver.AddScene("game", Game);
		// mainScene holds only a camera.
		Driver.AddScene("mainScene", () => MainCamera());
		OtherScenes.Register();
	}

	/// <summary>The launch scene: the taunt files and the parts that stay for the whole run.</summary>
	public static void Start()
	{
		MainCamera();
		GameState state = Obj("GameState", 0, 0).AddComponent<GameState>();
		// Each file is read from Assets/Texts with .txt added; a missing file throws while start
		// is built.
		state.Messages = TextFile("Messages");
		state.MessLast = TextFile("MessLast");
		state.MessagesRus = TextFile("MessagesRus");
		state.MessLastRus = TextFile("MessLastRus");

		// Persistent runs after GameState exists and before the two loaders are created.
		Persistent();

		Obj("XMLLoadResources", 0, 0).AddComponent<XMLLoadResources>();
		Obj("LoadColor", 0, 0).AddComponent<LoadColor>();
	}

	/// <summary>Splash, MusicManager, ManagerScript, Localization and rateUs, with the objects they refer to as children.</summary>
	public static void Persistent()
	{
		GameObject splashObj = Obj("Splash", 0, 0);
		Splash splash = splashObj.AddComponent<Splash>();
		splash.FadePub = Sprite("Fade", 0, 0, splashObj, false);
		splash.BlackBlockPub = Sprite("BlackBlock", 0, 0, splashObj, false);
		splash.WhiteBlockPub = Sprite("WhiteBlock", 0, 0, splashObj, false);
		splash.RedBlockPub = Sprite("RedBlock", 0, 0, splashObj, false);

		GameObject musicObj = Obj("MusicManager", 0, 0);
		MusicManager music = musicObj.AddComponent<MusicManager>();
		// Every public instance GameObject field of MusicManager gets a child sound object, except
		// fields whose names start with MusicButt or MusicBack. The sound is named after the field
		// without its last three characters, so a field XyzPub gets a child named Xyz. These
		// sounds have no clip, and a field name shorter than three characters would make Substring
		// throw.
		foreach (FieldInfo f in typeof(MusicManager).GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(GameObject) && !f.Name.StartsWith("MusicButt") && !f.Name.StartsWith("MusicBack"))
				f.SetValue(music, Sound(f.Name.Substring(0, f.Name.Length - 3), musicObj));

		GameObject managerObj = Obj("ManagerScript", 0, 0);
		ManagerScript manager = managerObj.AddComponent<ManagerScript>();
		// The two bridge objects start inactive under ManagerScript, while the AdRotatorManager
		// and iAdManager objects stay active.
		manager.ChartBoostObjPub = Obj("ChartBoostObj", 0, 0, managerObj, false);
		manager.ChartBoostObjPub.AddComponent<ChartboostExample>();
		manager.VKObjPub = Obj("VKObj", 0, 0, managerObj, false);
		manager.VKObjPub.AddComponent<Controller>();
		manager.AdRotatorManagerPub = Obj("AdRotatorManager", 0, 0, managerObj);
		manager.iAdManagerPub = Obj("iAdManager", 0, 0, managerObj);
		manager.TextureForPostPub = Texture("TextureForPost");
		manager.iTunesLink = "https://itunes.apple.com/app/id000000000";
		manager.GooglePlayLink = StoreLink;
		manager.WPLink = "https://www.microsoft.com/store/apps/0000000000";

		// Only one language file, Lang.txt, is given.
		Obj("Localization", 0, 0).AddComponent<Localization>().LangsPub = new[] { TextFile("Lang") };

		// The popup's parts come first in the file, so that they wake before rateUs hides its object.
		ButtonSprite rate = Button("rate_butt", "rate_butt", -200, -200);
		ButtonSprite later = Button("later_butt", "later_butt", 200, -200);
		rate.tag = later.tag = "smtbutton";
		GameObject panel = Sprite("RatePanel", 0, 0);
		GameObject rateObj = Obj("rateUs", 0, 0);
		// The chained assignment gives all three the same parent, so rate, later and the panel
		// become children of rateUs.
		rate.transform.parent = later.transform.parent = panel.transform.parent = rateObj.transform;
		rateUs rateUsScript = rateObj.AddComponent<rateUs>();
		rateUsScript.RateButtPub = rate.gameObject;
		rateUsScript.LaterButtPub = later.gameObject;
		rateUsScript.RatePanelPub = panel;
	}

	/// <summary>The opening comic: 14 screens, the music, the evil's text and the skip button.</summary>
	public static void Comix()
	{
		Camera cam = MainCamera();
		comix_script comix = Obj("comix", 0, 0).AddComponent<comix_script>();
		comix.thisCam = cam;
		comix.ScreenList = new GameObject[14];
		// Every screen starts inactive at the centre.
		for (int i = 0; i < comix.ScreenList.Length; i++) comix.ScreenList[i] = Sprite("screen" + i, 0, 0, null, false);
		// The music object has no parent and a 36-second clip.
		comix.MusicObj = Sound("comix_music", null, 36);
		comix.EvilTextObj = Obj("EvilTextObj", 0, 400, null, false);
		// EvilText is a child of the inactive EvilTextObj, so it stays hidden until that object is
		// shown.
		comix.EvilText = Text("EvilText", string.Empty, 0, 400, comix.EvilTextObj);
		Button("skip_butt", "skip_butt", 850, -650);
	}

	/// <summary>The last comic: 4 screens, the evil's last words, the knock, the red light and the fading button.</summary>
	public static void ComixFin()
	{
		Camera cam = MainCamera();
		comix_script comix = Obj("comix_fin", 0, 0).AddComponent<comix_script>();
		comix.thisCam = cam;
		comix.LastScreenList = new GameObject[4];
		for (int i = 0; i < comix.LastScreenList.Length; i++) comix.LastScreenList[i] = Sprite("last_screen" + i, 0, 0, null, false);
		// Of these story objects, only EvilLastText and ButtAlfa start active.
		comix.EvilLastText = Text("EvilLastText", "...", 0, 400).gameObject;
		comix.KnockKnock = Text("KnockKnock", "Knock knock", 0, -300, null, false).gameObject;
		comix.RedLight = Sprite("RedLight", 0, 0, null, false);
		comix.ButtAlfa = Sprite("ButtAlfa", 0, -100);
		Button("skip_butt", "skip_butt", 850, -650);
	}

	/// <summary>The reflex game with its lose screen.</summary>
	public static void Game()
	{
		// Ortho2dCamera gives the camera its size for the screen when the game starts.
		Camera cam = MainCamera();
		cam.orthographicSize = 5;
		cam.gameObject.AddComponent<Ortho2dCamera>();
		CameraBreaker breaker = cam.gameObject.AddComponent<CameraBreaker>();

		GameObject pressObj = Obj("ButtonPress", 0, 0);
		ButtonPress press = pressObj.AddComponent<ButtonPress>();
		pressObj.AddComponent<energyTime>();

		// The three buttons share the event name button and one spot at (0, -100); only the start
		// button starts active.
		press.startButt = Button("start_btn", "button", 0, -100).gameObject;
		press.greenButt = Button("green_btn", "button", 0, -100, null, false).gameObject;
		press.redButt = Button("red_btn", "button", 0, -100, null, false).gameObject;
		// CameraBreaker and StatusManager both get this same start button.
		breaker.Button = press.startButt;
		press.ButtBG = Sprite("ButtBG", 0, -100);
		press.logo = Sprite("logo", 0, 150);
		press.record = Text("record", "0", -600, 600);
		press.CoinsCount = Text("CoinsCount", "0", 800, 600);

		press.resultGO = Obj("result", 0, 250, null, false);
		// The counter is a child of the inactive result object and shows 0/0 when that object
		// appears.
		press.Counter = Text("Counter", "0/0", 0, 250, press.resultGO);
		press.ProgressBarPlatform = Sprite("ProgressBarPlatform", 0, 200, null, false);
		press.ProgressBar = Sprite("ProgressBar", 0, 200, press.ProgressBarPlatform);
		// The platform starts inactive, and ProgressBarLose is also inactive on its own, so
		// showing the platform does not show it.
		press.ProgressBarLose = Sprite("ProgressBarLose", 0, 200, press.ProgressBarPlatform, false);
		press.ProgressBarLoseColor = Sprite("ProgressBarLoseColor", 0, 200, press.ProgressBarPlatform);

		press.HPObj = Obj("HPObj", 0, 300, null, false);
		// Thirteen points run from x -600 to 600 in steps of 100 (i = 12 gives 600). Each has an
		// Animator, and all sit under the inactive HPObj.
		press.HPPoints = new GameObject[13];
		for (int i = 0; i < press.HPPoints.Length; i++)
		{
			press.HPPoints[i] = Sprite("HPPoint" + i, -600 + 100 * i, 300, press.HPObj);
			press.HPPoints[i].AddComponent<Animator>();
		}
		press.PointFull = Texture("point_full");
		press.PointEmpty = Texture("point_empty");
		press.GreenDot = Sprite("GreenDot", 0, 300, null, false);

		GameObject minus = Obj("minus", 0, 0);
		// minus_Obj's text is the TextMesh on its own object, and that object then becomes
		// ButtonPress's prefab.
		minus.AddComponent<minus_Obj>().thisText = minus.AddComponent<TextMesh>();
		press.minusObj = Prefab(minus);
		press.minusStartPoint = Obj("minusStartPoint", 0, 100);

		press.EvilHPPanel = Sprite("EvilHPPanel", 700, 300);
		press.EvilLiveText = Text("EvilLiveText", "666", 700, 300);

		StatusManager status = Obj("StatusManager", 0, 0).AddComponent<StatusManager>();
		status.PushIconPub = Sprite("PushIcon", -300, 0, null, false);
		status.StopIconPub = Sprite("StopIcon", -300, 0, null, false);
		status.EvilIconPub = Sprite("EvilIcon", 300, 0, null, false);
		status.EvilSayIconPub = Sprite("EvilSayIcon", 300, 400, null, false);
		// The say-text and the EvilClose button are children of EvilSayIcon, so they show and hide
		// with it.
		status.EvilSayTextPub = Text("EvilSayText", string.Empty, 300, 400, status.EvilSayIconPub);
		Button("EvilClose", "EvilClose", 500, 500, status.EvilSayIconPub);
		status.StartButtPub = press.startButt;

		ButtonPressLoseScreen lose = Obj("ButtonPressLoseScreen", 0, 0).AddComponent<ButtonPressLoseScreen>();
		// The lose screen starts inactive, with its text as a child and a clip named lose_bg_anim.
		lose.LoseScreenPub = Sprite("LoseScreen", 0, -350, null, false);
		Clips(lose.LoseScreenPub, "lose_bg_anim");
		lose.LoseScreenTextPub = Text("LoseScreenText", string.Empty, 0, -350, lose.LoseScreenPub);
		// The lose screen's buttons all start inactive; the money and rate buttons each get a clip
		// named not_menu_bg.
		lose.MoneyButtPub = Button("money_btn", "buybutt", 300, -500, null, false).gameObject;
		Clips(lose.MoneyButtPub, "not_menu_bg");
		lose.MoneyCountPub = Text("MoneyCount", string.Empty, 300, -500, lose.MoneyButtPub);
		lose.RateButtPub = Button("rateus_btn", "rateus", 0, -500, null, false).gameObject;
		Clips(lose.RateButtPub, "not_menu_bg");
		// The restart button is shared: ButtonPress and the lose screen both refer to it.
		lose.RestartButtPub = press.restartButt = Button("restart_btn", "restart_btn", -300, -500, null, false).gameObject;
		lose.VKButtPub = Button("sharevk_butt", "sharevk_butt", -500, -650, null, false).gameObject;
		lose.FBButtPub = Button("sharefb_butt", "sharefb_butt", -700, -650, null, false).gameObject;
		lose.LoseLightPub = Sprite("LoseLight", 0, -350, null, false);
		lose.ProcessButtonTextPub = Text("ProcessButtonText", string.Empty, 0, -600);
		lose.menuBG1Pub = Texture("menuBG1");
		lose.menuBG2Pub = Texture("menuBG2");
		lose.menuBG3Pub = Texture("menuBG3");
		lose.menuBG4Pub = Texture("menuBG4");
		lose.menuBG5Pub = Texture("menuBG5");

		// These three buttons are active from the start, and none of them is stored in a field
		// here.
		Button("postVK_butt", "postVK_butt", 500, -650);
		Button("closeVK_butt", "closeVK_butt", 700, -650);
		Button("dev", "dev", 900, 650);

		ButtonSprite stop = Button("stop_btn", "showtop", -800, 600);
		showMaxScript max = stop.gameObject.AddComponent<showMaxScript>();
		max.Button = stop;
		// showMaxScript's Record is the same TextMesh as ButtonPress's record.
		max.Record = press.record;
		max.RecordText = Text("RecordText", "TOP:", -700, 600);
	}
}
