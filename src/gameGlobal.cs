/*
 * Holds static settings and counters that scenes read and write to pass state to each other, such
 * as the chosen language, which comic to play, the taunt line counts and the shared player record.
 * It has only static fields and no logic beyond their initializers, so the values outlive scene
 * loads.
 */
using UnityEngine;

public class gameGlobal {
	/// <summary>
	/// ComboCount - счетчик комбо для таймера таран
	/// ComboCountCoin - счетчик комбо для получения монет
	/// AchivCountCoin  - посчитать ачивки получаемые за игру
	/// </summary>

	public static int GameLanguage=0;
	/// <summary>
	/// Read by comix_script.Start: 0 shows the intro panels, any other value the last sequence's
	/// panels; that script sets it back to 0 when the last sequence ends or is skipped.
	/// </summary>
	public static int ComixScene=0;
	public static int LevelsCount=82;
	public static int AchievementsCount = 37;

	/// <summary>
	/// Subtracted from the player score when StatusManager chooses a taunt pool, and shown as text
	/// by minus_Obj.
	/// </summary>
	public static int minusCount=0;
	public static int ChartBoostCounter=-1;
	public static int UnityAdCounter=0;
	/// <summary>
	/// Overwritten with the joined text of each taunt that StatusManager displays.
	/// </summary>
	public static string ShareMessage=string.Empty;
	public static int ShopItemsCount=20;
	/// <summary>
	/// The defaults of 11 are replaced by GameState.LoadPlayerData with the line counts of the
	/// chosen assets; StatusManager reopens every line once its used count reaches these.
	/// </summary>
	public static int MessagesCount=11;
	public static int MessLastCount=11;
	/// <summary>
	/// Created when the class is first used and shared by every script here: GameState fills its
	/// message assets, while StatusManager and energyTime read from it and save through it.
	/// </summary>
	public static PlayerContainer PlayerStat = new PlayerContainer() ;
	public static int PlayerScore;
	/// <summary>
	/// Set to the target scene before comix_script fades to preloader_uni.
	/// </summary>
	public static string LoadLevelName;
	public static int PumpCount = 7;
	/// <summary>
	/// When set, ShowEvilText shows the fixed ending text; comix_script clears it when the last
	/// sequence ends or the skip reset runs.
	/// </summary>
	public static bool TheEnd=false;
	public static int ComboCount;
	public static int ComboCountCoin;
	public static int AchivCountCoin;
	public static int ShopPurchasesCount;
	public static int ZombieKills;
	public static int GhostKills;
	public static int DemonsKills;

	public static bool WasTakeMoney = false;
	
	public static int PumpCurCount = 7;
	public static int PumpLoseCount = 7;
	public static int PumpOnGraveCount = 0;
	
	public static int WaveNumber = 0;
	public static int WaveMax = 20;
	public static int WaveCurrent = 0;
	public static float WaveSpawnTime = 2f;
	public static float WaveDelayTime = 2f;
	public static int WaveKilled = 0;
	public static int BaitOnGraveCount = 0;

	public static int LevelKilledTotal = 0;
	public static int LevelLostTotal = 0;
	
	public static bool GameOn = false;

	public static bool MousePressed = false;
	public static int ClickCount = 0;

	//ACHIVMENTS
	public static bool ZombieAchiv1;
	public static bool ZombieAchiv2;
	public static bool ZombieAchiv3;

	public static bool GhostAchiv1;
	public static bool GhostAchiv2;
	public static bool GhostAchiv3;

	public static bool DemonsAchiv1;
	public static bool DemonsAchiv2;
	public static bool DemonsAchiv3;
	
	//ITEMS
	
	public static float BoomSize;
	public static Vector3 ScaryLastPosition;
	
	public static float ShotHitDamage;
	
	public static float SliceHitDamage;
	public static float SliceHitLength;
	
	public static float SwirlHitDamage;
	public static float SwirlSize;
	
	public static float BombDamage;
	public static float SlowTime;
	public static float StopTime;
	
	public static float BombCount;
	public static float SlowCount;
	public static float StopCount;
	
	public static float WallLive;
	public static float BaitRadius;
	public static float TurretDamage;
	public static float TurretRadius;
	
	public static float WallCount;
	public static float BaitCount;
	public static float TurretCount;


	///////////////////////////
	///ARCADA
	///////////////////////////

	public static string GameType;

	public static GameObject RunaSelect;
	//ARCADE MODE
	public static int ArcadaCurrentLevel;
	public static int ArcadaCurrentLevelType;
	public static int ArcadaCurrentLevelTime;
	
	public static string ArcadaGameMap = string.Empty;
	public static string ArcadaMapName = string.Empty;
	public static string ArcadaMapDescr = string.Empty;

	public static int ArcadaPumpCount = 0;
	public static int ArcadaWaves = 0;
	public static int ArcadaNeedKillsCount = 0;
	public static int ArcadaCombsCount = 0;
	public static bool ArcadaTombs = false;
	public static bool ArcadaCombs = false;
	public static bool ArcadaPump = false;
	public static bool ArcadaBoss = false;

	public static int ArcadaBombs = 0;
	public static int ArcadaSlow = 0;
	public static int ArcadaStop = 0;
	public static int ArcadaWalls = 0;
	public static int ArcadaBaits = 0;
	public static int ArcadaTurrets = 0;

	public static int ArcadaScores = 0;
	public static int ArcadaStar1 = 0;
	public static int ArcadaStar2 = 0;
	public static int ArcadaStar3 = 0;

	public static LevelsContainer LevelsController = new LevelsContainer();	
	public static bool isHelped = true;

	public static float MapCameraSpeed = 32;
}
