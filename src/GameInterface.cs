/*
 * Publishes HUD and pop-up menu objects as statics so other scripts can reach them without
 * references. The first instance copies each inspector-set Pub field into its static twin and
 * survives scene loads, while later instances destroy themselves, so the statics keep pointing at
 * the first instance's objects. ShowPopMenu and HidePopMenu play one animation forwards or
 * backwards, toggle a backdrop and Global.GameBlock, and track at most one open menu. CheckCombo
 * and FixedUpdate share a static timer that counts hits landing close together and spawns a coin
 * when a visible combo lapses.
 */
using UnityEngine;

public class GameInterface : MonoBehaviour {
	/// <summary>
	/// Set once by the surviving instance, and nothing here sets it back, so later Awake calls in
	/// any scene take the destroy branch.
	/// </summary>
	public static bool created = false;	
	public TextMesh PLScorePub;
	public static TextMesh PLScore;
	public TextMesh PLMoneyPub;
	public static TextMesh PLMoney;
	public GameObject MoneyIcoPub;
	public static GameObject MoneyIco;
		
	public TextMesh PumpkinsTextPub;
	public static TextMesh PumpkinsText;
		
	public TextMesh WaveCountPub;
	public static TextMesh WaveCount;
		
	public TextMesh WaveTitlePub;
	public static TextMesh WaveTitle;
		
	public TextMesh RushAnnouncePub;
	public static TextMesh RushAnnounce;
		
	public GameObject WaveBarPub;
	public static GameObject WaveBar;
		
	public TextMesh ArcadaWaveScorePub;
	public static TextMesh ArcadaWaveScore;


	public TextMesh ArcadaPumpScorePub;
	public static TextMesh ArcadaPumpScore;
		
	public TextMesh ArcadaWaveFinalPub;
	public static TextMesh ArcadaWaveFinal;
		
	public TextMesh ArcadaPumpFinalPub;
	public static TextMesh ArcadaPumpFinal;
		
	public GameObject CryptIcoPub;
	public static GameObject CryptIco;
		
	public GameObject BossIcoPub;
	public static GameObject BossIco;
		
	public GameObject TimerIcoPub;
	public static GameObject TimerIco;
		
	public GameObject PumpIcoPub;
	public static GameObject PumpIco;
		
	public GameObject CryptIcoHeaderPub;
	public static GameObject CryptIcoHeader;
		
	public GameObject BossIcoHeaderPub;
	public static GameObject BossIcoHeader;
		
	public GameObject TimerIcoHeaderPub;
	public static GameObject TimerIcoHeader;
		
	public GameObject PumpIcoHeaderPub;
	public static GameObject PumpIcoHeader;
		
	public TextMesh LevelStar1Pub;
	public static TextMesh LevelStar1;
		
	public TextMesh LevelStar2Pub;
	public static TextMesh LevelStar2;
		
	public TextMesh LevelStar3Pub;
	public static TextMesh LevelStar3;
		
	public TextMesh AcradaFinalScorePub;
	public static TextMesh AcradaFinalScore;
		
	public GameObject ArcadaScoreBarPub;
	public static GameObject ArcadaScoreBar;
	private float  ScoreBarWidthPub;
	public static float ScoreBarWidth;
		
	public GameObject ArcadaHighScoreObjPub;
	public static GameObject ArcadaHighScoreObj;
		
	public TextMesh FinalScorePub;
	public static TextMesh FinalScore;
		
	private float WaveBarWidthPub;
	public static float WaveBarWidth;
		
	public GameObject BackUpMenuPub;
	public static GameObject BackUpMenu;
		
	public GameObject HighScoreObjPub;
	public static GameObject HighScoreObj;
		
	public GameObject ShadowUpPub;
	public static GameObject ShadowUp;
		
	public GameObject ShadowDownPub;
	public static GameObject ShadowDown;
		
		
	/// <summary>
	/// Empty means no menu is open; otherwise it is the open menu's name, and PopMenuShowGO holds
	/// that menu's object.
	/// </summary>
	public static string PopMenuShow = string.Empty;
		
	public GameObject arcada_score_menuPub;
	public static GameObject arcada_score_menu;
		
	public GameObject exit_menuPub;
	public static GameObject exit_menu;
		
	public GameObject score_menuPub;
	public static GameObject score_menu;
		
	public GameObject survival_score_menuPub;
	public static GameObject survival_score_menu;

	public static GameObject PopMenuShowGO;
		
	public GameObject ComboCounterPub;
	public static GameObject ComboCounter;
	Vector3 startcombopos;		
		
	public TextMesh ComboCounterTextPub;
	public static TextMesh ComboCounterText;
	
	/// <summary>
	/// Tracks whether ComboCounter is active, so FixedUpdate spawns a coin only for combos that
	/// were actually shown.
	/// </summary>
	static bool ComboVisible = false;

	public TextMesh TombsTimerPub;
    public static TextMesh TombsTimer;

	/// <summary>
	/// Static combo timer: CheckCombo sets it to 0 on each hit and FixedUpdate advances it, so both
	/// must see the same value.
	/// </summary>
	static float t;
		
	public GameObject BossBarPub;
	public static GameObject BossBar;
		
	public GameObject health_prebarPub;
	public static GameObject health_prebar;
	public GameObject BossIconPub;
	public static GameObject BossIcon;
	public TextMesh BossNamePub;
	public static TextMesh BossName;
	
	
	public GameObject coin;
	
	public GameObject combocoinIco;
	/// <summary>
	/// Captured in Awake from combocoinIco; each combo coin is instantiated at this position.
	/// </summary>
	public Vector3 coinstartpos;
	
	
	void Awake() {
		if (!created) {
			// Keeps this object, and with it every object the statics refer to, alive when scenes
			// change.
			DontDestroyOnLoad(gameObject); 
			
			PLScore = PLScorePub;
			PLMoney = PLMoneyPub;
			
			MoneyIco = MoneyIcoPub;
			
			PumpkinsText = PumpkinsTextPub;
			
			WaveCount = WaveCountPub;
			
			WaveTitle = WaveTitlePub;
			
			RushAnnounce = RushAnnouncePub;
			
			WaveBar = WaveBarPub;

			ArcadaWaveScore = ArcadaWaveScorePub;
			ArcadaPumpScore = ArcadaPumpScorePub;
			
			ArcadaWaveFinal = ArcadaWaveFinalPub;	
			ArcadaPumpFinal = ArcadaPumpFinalPub;		
			
			LevelStar1 = LevelStar1Pub;
			LevelStar2 = LevelStar2Pub;
			LevelStar3 = LevelStar3Pub;
			AcradaFinalScore = AcradaFinalScorePub;
			
			ArcadaScoreBar = ArcadaScoreBarPub;
			ScoreBarWidth = ScoreBarWidthPub;
			
			ArcadaHighScoreObj = ArcadaHighScoreObjPub;
			FinalScore = FinalScorePub;
			
			WaveBarWidth = WaveBarWidthPub;
			BackUpMenu = BackUpMenuPub;
			
			HighScoreObj = HighScoreObjPub;
			ShadowUp = ShadowUpPub;
			ShadowDown = ShadowDownPub;
			
			
			// Replaces the private width fields copied just above with the bars' x scale at
			// startup, so ArcadaScoreBar and WaveBar must be assigned or Awake throws here.
			ScoreBarWidth = ArcadaScoreBar.transform.localScale.x;
			WaveBarWidth = WaveBar.transform.localScale.x;
				
			arcada_score_menu = arcada_score_menuPub;
			exit_menu = exit_menuPub;
			score_menu = score_menuPub;
			survival_score_menu = survival_score_menuPub;
			
			ComboCounter = ComboCounterPub;
			ComboCounterText = ComboCounterTextPub;
			
			// Converts screen x = 0, the left edge, at the near clip plane into world space, then
			// moves the counter's x there while keeping its y and z.
			startcombopos = Camera.main.ScreenToWorldPoint(new Vector3(0, ComboCounter.transform.position.y, Camera.main.nearClipPlane));
			ComboCounter.transform.position = new Vector3(startcombopos.x, ComboCounter.transform.position.y, ComboCounter.transform.position.z);
			
			coinstartpos = combocoinIco.transform.position;
			
			TombsTimer = TombsTimerPub;
			
			BossBar = BossBarPub;
			health_prebar = health_prebarPub;
			BossIcon = BossIconPub;
			BossName = BossNamePub;
			
			CryptIco = CryptIcoPub;
			BossIco = BossIcoPub;
			TimerIco = TimerIcoPub;
			PumpIco = PumpIcoPub;
			
			CryptIcoHeader = CryptIcoHeaderPub;
			BossIcoHeader = BossIcoHeaderPub;
			TimerIcoHeader = TimerIcoHeaderPub;
			PumpIcoHeader = PumpIcoHeaderPub;
						
			created = true; 
			
			
		}
		else {
			// Removes duplicates, for example when a scene containing this object loads again, so
			// the static references are never overwritten.
			Destroy(gameObject);
		}
	}
	
	public static void ShowPopMenu(string MenuName, GameObject Menu) {
		// Hiding a different open menu first keeps only one tracked. Calling again with the same
		// name skips the hide and just replays the opening animation.
		if (PopMenuShow != MenuName && PopMenuShow != string.Empty) {
			HidePopMenu (PopMenuShow, PopMenuShowGO);
		}
		// Resetting speed to 1 undoes the -2 that HidePopMenu leaves on the same clip state, so
		// the clip plays forward.
		Menu.GetComponent<Animation>()["exit_menu_anim"].speed = 1; 
		Menu.GetComponent<Animation>().Play("exit_menu_anim");
		
		Splash.BlackBlock.SetActive(true);
		
		PopMenuShow = MenuName;
		PopMenuShowGO = Menu;
		
		BackUpMenu.GetComponent<Renderer>().enabled = true;
		BackUpMenu.GetComponent<Collider>().enabled = true;
		
		MusicManager.PlaySimple(MusicManager.panel_open);
		
		Global.GameBlock = true;
	}
	
	public static void HidePopMenu(string MenuName, GameObject Menu) {
		// The same clip is reused for closing: it starts at time 1 and runs backwards at twice
		// normal speed.
		Menu.GetComponent<Animation>()["exit_menu_anim"].speed = -2;
		Menu.GetComponent<Animation>()["exit_menu_anim"].time = 1;
		Menu.GetComponent<Animation>().Play("exit_menu_anim");
		
		Splash.BlackBlock.SetActive(false);
		
		// Clearing both fields stops a later ShowPopMenu from calling HidePopMenu on a menu that
		// is already closed.
		PopMenuShow = string.Empty;
		PopMenuShowGO = null;
		
		BackUpMenu.GetComponent<Renderer>().enabled = false;
		BackUpMenu.GetComponent<Collider>().enabled = false;
		
		MusicManager.PlaySimple(MusicManager.panel_close);
		
		Global.GameBlock = false;
	}
	
	public static void CheckCombo() {
		// Each hit adds one and restarts the timer. The counter appears only from the second hit:
		// three calls within the window show "x 3".
		gameGlobal.ComboCount++;
		t = 0;
		if (gameGlobal.ComboCount > 1) {
			if (!ComboVisible) {
				ComboCounter.SetActive(true);
				ComboVisible = true;
			}
			
			ComboCounterText.text = "x "+gameGlobal.ComboCount;
		}
	}
	
	void FixedUpdate() {
		t += Time.deltaTime*1.3f;
		// The timer passes 2 about 1.54 seconds after the last CheckCombo. From then on, every
		// fixed step zeroes ComboCount until the next hit, but only the first step with the
		// counter visible hides it and spawns a coin. A lone hit with count 1 therefore lapses
		// without a coin.
		if ( t > 2 ) {
			if (ComboVisible) {
				ComboCounter.SetActive(false);
				ComboVisible = false;
				
				GameObject NewCoin = Instantiate (coin.gameObject, coinstartpos, Quaternion.identity) as GameObject;
				NewCoin.transform.Rotate(90,0,0);
				NewCoin.transform.localScale = new Vector3(5,5,5);
				NewCoin.layer = 9;
				// The final count is saved before the reset below, so it outlives the combo.
				gameGlobal.ComboCountCoin = gameGlobal.ComboCount;
			}
			
			gameGlobal.ComboCount = 0;
		}
	}
}
