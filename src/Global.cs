/*
 * Static state shared across the game: input and rule flags, scores, screen-scaling values, colour
 * palettes, the button and sprite registries, and the Global.h event queue that buttons fill. It
 * has no methods; its static initializers run before the class is first used.
 */
using UnityEngine;
using System.Collections;

public class Global {
	
	public static string RateLink="https://play.google.com/store/apps/details?id=com.dranelin.hexolinesgame";
	
	public static bool isVK=false;
	/// <summary>
	/// Divisor applied to posdyn offsets when CamSize is not 768; a value of 1 leaves them
	/// unchanged.
	/// </summary>
	public static float changesizescreen=1;
	/// <summary>
	/// Next key for h; ButtonSprite adds an entry under it and then increments it.
	/// </summary>
	public static int Hashcount=0;
	/// <summary>
	/// Event queue of button Eventname strings, keyed by Hashcount.
	/// </summary>
	public static Hashtable h=new Hashtable();
	/// <summary>
	/// While true, buttons not tagged smtbutton ignore press, release and exit.
	/// </summary>
	public static bool GameBlock=false;
	public static bool GameSpecMenu=false;
	public static SpriteContainer SpriteController=new SpriteContainer();
	/// <summary>
	/// ButtonSprite registers each button here from InitializeMesh.
	/// </summary>
	public static ButtonContainer ButtonController = new ButtonContainer();
	public static bool Options=false;
	/// <summary>
	/// StreamingAssets URL of the sprite XML, built when the class initializes.
	/// </summary>
	public static string filepath=("file://"+Application.streamingAssetsPath)+"/Data"+"/"+"Sprites.xml";
	public static int CamType=0;
	/// <summary>
	/// Orthographic size written by Ortho2dCamera; the repositioning code compares it with 768.
	/// </summary>
	public static float CamSize=1024;
	public static bool isWin=false;
	public static Rect ScreenRect=new Rect();
	public static bool isBackMenu=false;
	
	public static bool isMouseDown;
	public static bool isMouseDrop;
	public static bool isMouseUp;
	public static bool CanDelRuby;
	public static bool CanDelHex;
	public static bool CanChangeSide=false;
	public static bool CanDifferent=false;
	public static bool  CanMove=true;
	public static bool CanRotate=true;
	public static bool MarkCanMove=false;
	public static bool MarkCanRotate=false;
	public static bool isBlockHex=false;
	public static int arrowsMincount=0;
	public static int arrowsMaxcount=0;
	public static int ScorePlayer=0;
	public static int ScoreEnemy=0;
	public static int[][] Cells;
	public static int[] OpponentRuby;
	public static int  SelectEnemy=0;
	public static int GameType=0;
	public static bool isEditor;
	public static bool GameDraw=false;
	public static bool GameSoundState=true;
	
	public static Texture GreenText;
	public static Texture RedText;
	public static Texture YellowText;
	public static Texture BlueText;
	public static Texture OrangeText;
	
	/// <summary>
	/// Tints read by ButtonSprite.Awake: MainColor for isColored, MainSubColor for isColored2,
	/// MainGameColor for isColored3.
	/// </summary>
	public static Color MainColor=Color.white;
	public static Color MainSubColor=Color.white;
	public static Color MainGameColor=Color.white;
	public static Color MainSubGameColor=Color.white;
	
	/// <summary>
	/// Channels are written as 0–255 values and divided by 255 into Unity's 0–1 range.
	/// </summary>
	public static Color ColorType1=new Color(70f/255f,55f/255f,55f/255f);
	public static Color ColorType2=new Color(67f/255f,60f/255f,66f/255f);
	public static Color ColorType3=new Color(51f/255f,59f/255f,61f/255f);
	public static Color ColorType4=new Color(58f/255f,52f/255f,60f/255f);
	public static Color ColorType5=new Color(43f/255f,61f/255f,71f/255f);
	
	public static Color ColorSubType1=new Color(162f/255f,128f/255f,31f/255f);
	public static Color ColorSubType2=new Color(146f/255f,30f/255f,42f/255f);
	public static Color ColorSubType3=new Color(163f/255f,94f/255f,44f/255f);
	public static Color ColorSubType4=new Color(62f/255f,122f/255f,60f/255f);
	public static Color ColorSubType5=new Color(28f/255f,120f/255f,154f/255f);
	
	public static Color ColorGameType1=new Color(163f/255f,128f/255f,31f/255f);
	public static Color ColorGameType2=new Color(146f/255f,30f/255f,42f/255f);
	public static Color ColorGameType3=new Color(163f/255f,94f/255f,44f/255f);
	public static Color ColorGameType4=new Color(62f/255f,122f/255f,60f/255f);
	public static Color ColorGameType5=new Color(28f/255f,120f/255f,154f/255f);
	
	public static Color ColorSubGameType1=new Color(57f/255f,57f/255f,57f/255f);
	public static Color ColorSubGameType2=new Color(57f/255f,57f/255f,57f/255f);
	public static Color ColorSubGameType3=new Color(57f/255f,57f/255f,57f/255f);
	public static Color ColorSubGameType4=new Color(57f/255f,57f/255f,57f/255f);
	public static Color ColorSubGameType5=new Color(57f/255f,57f/255f,57f/255f);
	public static int ShowedUnlocker=-1;
	
	public static string SelectedRuby=string.Empty;
	public static Vector3  GridPosition=Vector3.zero;
	public static string HexName=string.Empty;
	public static Vector3 StartRPosition=Vector3.zero;
	public static string StartRHex=string.Empty;
	public static string RubyName=string.Empty;
	public static bool GUIEnabled=true;
	
	public static bool isSolution=false;
	public static bool isSave=false;
	public static bool RateShowed=false;
	public static bool isFirstLaunchSound=false;
	
	public static string CurrentMenu;
}
